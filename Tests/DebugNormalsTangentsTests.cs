/*
 * Plays Level 2, whose snake carries a three-vertex mesh, and checks the debug lines drawn for it.
 * It also checks that a missing target, or a mesh with an empty tangent list, draws nothing and
 * prints no error.
 */
using UnityEngine;
using Xunit;

public class DebugNormalsTangentsTests : Game
{
    [Fact]
    public void DrawsANormalAndATangentPerVertex()
    {
        Play("Level 2");
        // The snake stands at Level 2's dog position (10, 0, 5), so the third vertex (0, 1, 0)
        // starts at (10, 1, 5).
        var start = new Vector3(10, 1, 5);
        // Two lines per vertex for three vertices, with the third vertex's pair last.
        Assert.Equal(6, Engine.lines.Count);
        Assert.Equal((start, new Vector3(10, 1, 6)), Engine.lines[4]);
        // Its tangent (1, 0, 0) with w = -1 is drawn reversed and ends at x = 9.
        Assert.Equal((start, new Vector3(9, 1, 5)), Engine.lines[5]);
    }

    [Fact]
    public void DrawsNothingWithoutATarget()
    {
        Play("Level 2");
        Find<DebugNormalsTangents>().target = null;
        Engine.Frame();
        Assert.Empty(Engine.lines);
    }

    [Fact]
    public void DrawsNothingForAMeshWithoutTangents()
    {
        Play("Level 2");
        Find<DebugNormalsTangents>().target = new Mesh { vertices = new[] { new Vector3(0, 0, 0) }, normals = new[] { new Vector3(0, 0, 1) }, tangents = new Vector4[0] };
        Engine.printed.Clear();
        Engine.Frame();
        Assert.Empty(Engine.lines);
        Assert.DoesNotContain(Engine.printed, l => l.StartsWith("error"));
    }
}
