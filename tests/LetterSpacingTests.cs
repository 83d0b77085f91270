/*
 * Tests the letter-spacing mesh effect: Spread feeds it blank glyph quads and reads back how far
 * each glyph moved along x, checked against the label's text, size and alignment.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LetterSpacingTests : GameTest
{
    /// <summary>
    /// Six vertices a glyph, all at x = 0, for each character of "ab\ncde" (the newline's among
    /// them) or for fewer, run through the effect; returns each glyph's shift.
    /// </summary>
    static float[] Spread(GameObject label, int glyphs = 6)
    {
        var effect = label.AddComponent<LetterSpacing>();
        effect.spacing = 10;
        var mesh = new VertexHelper();
        // Six vertices per glyph, as the triangle stream lays out each quad as two triangles.
        mesh.AddUIVertexTriangleStream(Enumerable.Repeat(new UIVertex(), 6 * glyphs).ToList());
        effect.ModifyMesh(mesh);
        var verts = new List<UIVertex>();
        mesh.GetUIVertexStream(verts);
        return verts.Where((vert, i) => i % 6 == 0).Select(vert => vert.position.x).ToArray();
    }

    [Theory]
    [InlineData(TextAnchor.UpperLeft, new[] { 0f, 4f, 0f, 0f, 4f, 8f })]
    [InlineData(TextAnchor.MiddleCenter, new[] { -2f, 2f, 0f, -4f, 0f, 4f })]
    [InlineData(TextAnchor.LowerRight, new[] { -4f, 0f, 0f, -8f, -4f, 0f })]
    public void SpreadsEachLinesGlyphsBySpacingTimesFontSize(TextAnchor alignment, float[] shifts)
    {
        var text = Add<Text>("Label");
        (text.text, text.fontSize, text.alignment) = ("ab\ncde", 40, alignment);

        // The step is 10 × 40 / 100 = 4 per glyph; each line is spread and then shifted by its
        // alignment, so centred "ab" lands at -2 and 2, and the newline's glyph stays at 0.
        Assert.Equal(shifts, Spread(text.gameObject));
    }

    [Fact]
    public void WithoutATextItWarnsAndLeavesTheVertices()
    {
        Assert.Equal(new float[6], Spread(Make("Label")));
        Assert.Contains("LetterSpacing: Missing Text component", log.ToString());
    }

    [Fact]
    public void StopsAtTheLastGlyphWhenTheTextIsLonger()
    {
        var text = Add<Text>("Label");
        (text.text, text.fontSize) = ("abc", 40);

        // Only the two glyphs in the mesh move; the third character has no glyph to shift.
        Assert.Equal(new[] { 0f, 4f }, Spread(text.gameObject, 2));
    }
}
