// Stand-in for the CAD host and its plug-in API: it keeps the drawing in memory to read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public interface IDrawMethod
    {
        (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawFunc) DrawMethod();
    }
}

namespace MainFormWithIterface
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class CadObject
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B) Color;
    }

    public static unsafe class CCreateObject
    {
        // The drawing: every object by id.
        public static readonly Dictionary<ulong, CadObject> Objects = new Dictionary<ulong, CadObject>();
        static ulong lastId;

        static ulong Add(List<Point> points)
        {
            Objects[++lastId] = new CadObject { Points = points };
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            var points = new List<Point>();
            fixed (Point* p = &first)
                for (int i = 0; i < count; i++) points.Add(p[i]);
            return Add(points);
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            var points = new List<Point>();
            fixed (ulong* p = &first)
                for (int i = 0; i < count; i++) points.AddRange(Objects[p[i]].Points);
            return Add(points);
        }

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Objects[id].Points = Objects[id].Points.Select(q => new Point(q.X * cos - q.Y * sin, q.X * sin + q.Y * cos, q.Z)).ToList();
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Objects[id].Points = Objects[id].Points.Select(q => new Point(q.X + to.X - from.X, q.Y + to.Y - from.Y, q.Z + to.Z - from.Z)).ToList();
    }
}

namespace GetContextStringFunction
{
    using MainFormWithIterface;

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value) => CCreateObject.Objects[id].XData[name] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) => CCreateObject.Objects[id].Color = (r, g, b);
    }
}
