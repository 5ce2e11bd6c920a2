/*
 * Exercises the puzzle through scenes built by Program.LoadScene: the starting deal, which clicks
 * move a tile, and how the win flag tracks tile positions after frames run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PuzzleTests
{
    [Fact]
    public void StartDealsSpritesAndLaysTilesOnDifferentCells()
    {
        AppBrain brain = Program.LoadScene();
        Assert.Equal(15, brain.parts.Select(p => p.transform.position).Distinct().Count());
        foreach (Part part in brain.parts)
        {
            Assert.Contains(part.transform.position, Enumerable.Range(0, 15).Select(Program.Cell));
            Assert.Same(brain.sprites[part.index], part.gameObject.GetComponent<SpriteRenderer>().sprite);
        }
        for (int n = 0; n < 20; n++)
        {
            int[] board = Program.LoadScene().parts.Select(p => p.index).ToArray();
            // Counts, for each index, later smaller indices in parts order, and requires an even
            // total over twenty fresh deals; order [1, 0, 2] has one and would fail.
            Assert.Equal(0, board.Select((a, i) => board.Skip(i).Count(b => b < a)).Sum() % 2);
        }
    }

    [Fact]
    public void ClickSlidesOnlyATileBesideTheEmptyCell()
    {
        AppBrain brain = Program.LoadScene();
        // Cell(0) is far from the empty bottom-right Cell(15), while Cell(14) sits just left of
        // it.
        Part far = brain.parts.Find(p => p.transform.position == Program.Cell(0));
        Part beside = brain.parts.Find(p => p.transform.position == Program.Cell(14));
        far.OnPointerClick(new PointerEventData());
        beside.OnPointerClick(new PointerEventData());
        Assert.Equal(Program.Cell(0), far.transform.position);
        Assert.Equal(Program.Cell(15), beside.transform.position);
    }

    [Fact]
    public void WinFollowsTheBoard()
    {
        AppBrain brain = Program.LoadScene();
        foreach (Part part in brain.parts)
        {
            part.transform.position = Program.Cell(part.index);
        }
        Program.RunFrames(100);
        Assert.True(brain.win);

        // Swapping the home cells of the first two parts breaks the solved board.
        brain.parts[0].transform.position = Program.Cell(brain.parts[1].index);
        brain.parts[1].transform.position = Program.Cell(brain.parts[0].index);
        Program.RunFrames(100);
        Assert.False(brain.win);
    }
}
