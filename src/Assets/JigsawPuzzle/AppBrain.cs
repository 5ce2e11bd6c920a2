/*
 * Sets up a sliding-tile puzzle at start-up and then watches for the solved state. Awake's steps
 * depend on their order: parts get an index and sprite, the list is shuffled into a solvable
 * order, parts are laid on a 4×4 grid leaving the bottom-right cell empty, and one finish point
 * per filled cell is spawned with that cell's number. Update polls those finish points to set win.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppBrain : MonoBehaviour
{
    /// <summary>
    /// Indexed in inspector order first; after shuffling, its order is the order cells get filled.
    /// </summary>
    public List<Part> parts = new List<Part>();
    private List<Vector2> positions = new List<Vector2>();
    private List<FinishPoints> finishPoints = new List<FinishPoints>();
    private List<Part> now = new List<Part>();
    public bool win;

    public List<Sprite> sprites;
    /// <summary>
    /// Next part to place; counts cells filled by MakeGameMap.
    /// </summary>
    private int cicle = 0;
    public FinishPoints finish_Point_Prefab;

    void Awake()
    {
        GiveSpritesToParts();
        RandomizePartsPositions();
        MakeGameMap();

        InstantiateFinishPoints();
    }

    private void GiveSpritesToParts()
    {
        for (int i = 0; i < parts.Count; i++)
        {
            parts[i].index = i;
            parts[i].gameObject.GetComponent<SpriteRenderer>().sprite = sprites[i];
        }
    }

    private void MakeGameMap()
    {
        // Rows 3.75, 1.25, -1.25, -3.75 and the same columns give a 4×4 grid with 2.5 spacing;
        // these steps are exact in floating point, so the == test below matches.
        for (float y = 3.75f; y >= -3.75f; y -= 2.5f)
        {
            for (float x = -3.75f; x <= 3.75f; x += 2.5f)
            {
                // Stopping at the bottom-right cell leaves it empty, so 15 positions are made and
                // parts needs at least 15 entries.
                if (x == 3.75f && y == -3.75f)
                {
                    return;
                }
                positions.Add(new Vector2(x, y));
                parts[cicle].transform.position = new Vector2(x, y);
                cicle += 1;
            }
        }
    }

    private void InstantiateFinishPoints()
    {
        for (int i = 0; i < positions.Count; i++)
        {
            // Finish point i sits on cell i and expects the part whose index is i.
            finishPoints.Add(Instantiate(finish_Point_Prefab, positions[i], Quaternion.identity));
            finishPoints[i].index = i;
        }
    }

    private void RandomizePartsPositions()
    {
        now.AddRange(parts);
        parts.Clear();
        int inversions = 0;

        for (int i = 0; i < sprites.Count; i++)
        {
            Part p = now[Random.Range(0, now.Count)];
            // Each pick adds the remaining parts with a lower index, summing to the inversion
            // count of the final order; picking 2, then 0, then 1 gives 2+0+0 = 2.
            inversions += now.FindAll(q => q.index < p.index).Count;
            parts.Add(p);
            now.Remove(p);
        }
        // An odd permutation can't be solved.
        if (inversions % 2 == 1)
        {
            // Swapping the first two parts changes the inversion count by one, making it even.
            parts.Reverse(0, 2);
        }
    }

    void Update()
    {
        // Checks only every 100th frame.
        if (Time.frameCount % 100 == 0)
        {
            bool solved = false;
            foreach (FinishPoints p in finishPoints)
            {
                if (!p.part_on_current_place)
                {
                    win = false;
                    solved = false;
                    return;
                }
                else
                {
                    solved = true;
                }
            }
            // With no finish points solved stays false and win is left unchanged.
            if (solved)
            {
                win = true;
            }
        }
    }
}
