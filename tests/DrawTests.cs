/*
 * xUnit tests that run the FBT_ZT_GL_0 draw function against the stub drawing and check the one
 * solid it leaves: its vertices in order, its XData and its colour. They also check that a missing
 * number or an unknown colour name throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MainFormWithIterface;
using Xunit;

public class DrawTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this clears the shared static drawing before
    /// every test. Assert.Single in Draw relies on that.
    /// </summary>
    public DrawTests() => CCreateObject.Objects.Clear();

    // GLH, GLW1, GLW2, GLL1, GLL2, P, a, x, y, z, 北偏角
    static Dictionary<string, double> Numbers(params double[] values) =>
        new[] { "GLH", "GLW1", "GLW2", "GLL1", "GLL2", "P", "a", "x", "y", "z", "北偏角" }.Zip(values, (k, v) => (k, v)).ToDictionary(e => e.k, e => e.v);

    static CadObject Draw(Dictionary<string, double> d, string color = "Red")
    {
        var (names, draw) = new DrawMethod_FBT_ZT_GL_0.DrawMethod_FBT_ZT_GL_0().DrawMethod();
        Assert.Equal(new[] { "FBT_ZT_GL_0" }, names);
        draw(new Dictionary<string, string> { ["color"] = color }, d, new List<ulong>());
        return Assert.Single(CCreateObject.Objects).Value;
    }

    /// <summary>
    /// Rounding to nine places absorbs sine and cosine error. The vertices are compared as one flat
    /// X,Y,Z sequence, so their order matters.
    /// </summary>
    static void AssertVertices(double[] xyz, CadObject solid) =>
        Assert.Equal(xyz, solid.Points.SelectMany(p => new[] { p.X, p.Y, p.Z }).Select(v => Math.Round(v, 9)));

    [Fact]
    public void DrawsTheBlockAsOneSolidWithItsXDataAndColour()
    {
        var d = Numbers(2, 2, 3, 10, 4, 0, 90, 100, 200, 5, 0);
        var solid = Draw(d);
        // The expected box spans 98 to 101 in X, 194 to 204 in Y and 3 to 5 in Z.
        AssertVertices(new double[] { 98, 194, 5, 98, 194, 3, 101, 194, 3, 101, 194, 5, 98, 204, 5, 98, 204, 3, 101, 204, 3, 101, 204, 5 }, solid);
        Assert.Equal("Red", solid.XData["color"]);
        foreach (var kv in d)
            Assert.Equal(kv.Value.ToString(), solid.XData[kv.Key]);
        Assert.Equal((255, 0, 0), solid.Color);
    }

    [Fact]
    public void SkewSlopeAndHeadingShapeTheBlockBeforeItIsPlaced()
    {
        // a = 45°, GLW1 = √½: AB = 1; P = 45°: Z drops 1 per X; heading 3π/4 + a - π/2 = π/2.
        var solid = Draw(Numbers(Math.Sqrt(0.5), Math.Sqrt(0.5), Math.Sqrt(2), 2, 1, 45, 45, 10, 0, 0, 3 * Math.PI / 4));
        AssertVertices(new double[] { 11, -2, -2, 11, -2, -3, 11, 0, -1, 11, 0, 0, 9, 0, 0, 9, 0, -1, 9, 2, 1, 9, 2, 2 }, solid);
    }

    [Fact]
    public void MissingNumberOrUnknownColourThrows()
    {
        var d = Numbers(2, 2, 3, 10, 4, 0, 90, 0, 0, 0, 0);
        d.Remove("GLL1");
        // With GLL1 removed, the dictionary lookup fails with KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => Draw(d));
        Assert.ThrowsAny<ArgumentException>(() => Draw(Numbers(2, 2, 3, 10, 4, 0, 90, 0, 0, 0, 0), "notacolour"));
    }
}
