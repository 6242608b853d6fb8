/*
 * Turns the command-line pairs into the draw method's inputs, calls it once against the in-memory
 * drawing, and then prints every object left behind with its vertex count, colour, vertices to
 * three decimals and XData.
 */
using System;
using System.Collections.Generic;
using MainFormWithIterface;

// Does the host's part: key=value arguments, numbers into d and the rest into s, then one draw.
class Program
{
    static void Main(string[] args)
    {
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // Only the first '=' splits, so "k=a=b" gives key k and value "a=b". An argument with
            // no '=' gives one element, and kv[1] throws.
            var kv = arg.Split(new[] { '=' }, 2);
            // If a key repeats, its last value wins.
            if (double.TryParse(kv[1], out var number)) d[kv[0]] = number;
            else s[kv[0]] = kv[1];
        }
        var (names, draw) = new DrawMethod_FBT_ZT_GL_0.DrawMethod_FBT_ZT_GL_0().DrawMethod();
        draw(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"object {o.Key}: {o.Value.Points.Count} vertices, colour {o.Value.Color.R},{o.Value.Color.G},{o.Value.Color.B}");
            foreach (var p in o.Value.Points) Console.WriteLine($"  {p.X:0.###}, {p.Y:0.###}, {p.Z:0.###}");
            foreach (var x in o.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
        }
    }
}
