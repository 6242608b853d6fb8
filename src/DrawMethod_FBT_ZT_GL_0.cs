/*
 * Registers a drawing routine under a single name that lofts a solid between two closed four-point
 * sections, then turns it about Z, moves it to (x, y, z), stores every input as extended data and
 * colours it. Angles "P" and "a" arrive in degrees and are converted to radians before the section
 * offsets are derived.
 */
using System;
using System.Collections.Generic;
using Mrx.Plugin;
using System.Runtime.Serialization.Json;
using MainFormWithIterface;
using System.Web;
using GetContextStringFunction;

namespace DrawMethod_FBT_ZT_GL_0
{
    public class DrawMethod_FBT_ZT_GL_0 : IDrawMethod
    {
        public (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawFunc) DrawMethod()
        {
            return (new string[] { "FBT_ZT_GL_0" }, (s, d, tempIds) =>
             {
                 // Every key read from d must be present, or the indexer throws
                 // KeyNotFoundException.
                 double GLH = d["GLH"];
                 double GLW1 = d["GLW1"];
                 double GLW2 = d["GLW2"];
                 double GLL1 = d["GLL1"];
                 double GLL2 = d["GLL2"];
                 double P = d["P"] * Math.PI / 180;
                 double a = d["a"] * Math.PI / 180;
                 // Width divided by sin(a) gives the width along the skewed direction, e.g. GLW1 =
                 // 2 and a = 30° give AB = 4.
                 double AB = GLW1 / Math.Sin(a);
                 double E1E2 = GLW2 / Math.Sin(a);
                 // tan(π/2 − a) is the cotangent of a, e.g. AB = 4, GLL2 = 3 and a = 45° give hE2
                 // = 1.
                 double hE2 = AB - GLL2 * Math.Tan(Math.PI / 2 - a);
                 double hE1 = AB + (GLL1 - GLL2) * Math.Tan(Math.PI / 2 - a);

                 double b = P;
                 double c = P;
                 double x = d["x"];
                 double y = d["y"];
                 double z = d["z"];
                 // Adds a − π/2 to the heading, so a = 90° leaves it unchanged.
                 double 北偏角 = d["北偏角"] + a - Math.PI / 2;
                 // The lower edge drops GLH / cos(b), which keeps the thickness perpendicular to
                 // the slope equal to GLH.
                 var pts = new Point[]{
                    new Point(-hE1,GLL2-GLL1,-hE1*Math.Tan(b)),
                    new Point(-hE1,GLL2-GLL1,-hE1*Math.Tan(b)-GLH/Math.Cos(b)),
                    new Point(-hE1+E1E2,GLL2-GLL1,(E1E2-hE1)*Math.Tan(b)-GLH/Math.Cos(b)),
                    new Point(-hE1+E1E2,GLL2-GLL1,(E1E2-hE1)*Math.Tan(b))};
                 var pts2 = new Point[]{
                    new Point(-hE2,GLL2,-hE2*Math.Tan(c)),
                    new Point(-hE2,GLL2,-hE2*Math.Tan(c)-GLH/Math.Cos(c)),
                    new Point(E1E2-hE2,GLL2,(E1E2-hE2)*Math.Tan(c)-GLH/Math.Cos(c)),
                    new Point(E1E2-hE2,GLL2,(E1E2-hE2)*Math.Tan(c))};
                 var line1 = CCreateObject.CreatePline(ref pts[0], pts.Length, true);
                 var line2 = CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);
                 var lns = new ulong[] { line1, line2 };
                 // The loft needs both polylines, which are deleted afterwards so only the solid
                 // remains.
                 var id = CCreateObject.LoftSolid(ref lns[0], lns.Length);
                 CCreateObject.ObjectDelete(line1);
                 CCreateObject.ObjectDelete(line2);
                 CCreateObject.ObjectTransform_Z(id, 北偏角);
                 CCreateObject.ObjectMove(id, new Point(), new Point(x, y, z));
                 foreach (var kv in s)
                     Tools.AddXData(id, kv.Key, kv.Value);
                 foreach (var kv in d)
                     Tools.AddXData(id, kv.Key, kv.Value.ToString());
                 // s must hold "color" as a string the converter accepts, or this line throws.
                 var color = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                 Tools.SetObjectColor(id, color.R, color.G, color.B);
             });
        }
    }
}
