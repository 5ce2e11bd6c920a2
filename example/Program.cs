// The host's part: builds the scene and sends the engine's messages.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Program
{
    private static GameObject Box(float size)
    {
        GameObject box = new GameObject();
        // Size is the full side of a square around the position; Physics2D halves it for raycasts
        // and trigger overlaps.
        box.AddComponent<Collider2D>().size = size;
        return box;
    }

    public static Vector2 Cell(int i)
    {
        // Row by row on a 4 by 4 grid spaced 2.5, top-left first: i = 6 gives column 2, row 1, so
        // (1.25, 1.25); i = 15 is bottom-right.
        return new Vector2(-3.75f + 2.5f * (i % 4), 3.75f - 2.5f * (i / 4));
    }

    public static AppBrain LoadScene()
    {
        // Emptying the shared scene lets tests reload without leftover objects being hit or
        // updated.
        GameObject.scene.Clear();
        AppBrain brain = new GameObject().AddComponent<AppBrain>();
        brain.sprites = new List<Sprite>();
        for (int i = 0; i < 15; i++)
        {
            GameObject tile = Box(2.5f);
            tile.AddComponent<SpriteRenderer>();
            brain.parts.Add(tile.AddComponent<Part>());
            brain.sprites.Add(new Sprite());
        }
        GameObject empty = Box(2.5f);
        empty.tag = "Player";
        empty.transform.position = Cell(15);
        GameObject prefab = Box(1);
        // Out of the scene the template is never hit, triggered or updated; only its copies join
        // the scene.
        GameObject.scene.Remove(prefab);
        prefab.GetComponent<Collider2D>().isTrigger = true;
        brain.finish_Point_Prefab = prefab.AddComponent<FinishPoints>();
        // Awake runs only once parts, sprites and prefab are set.
        brain.gameObject.SendMessage("Awake");
        return brain;
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.RunFrame();
        }
    }

    public static void Main()
    {
        AppBrain brain = LoadScene();
        Print(brain);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Input "7" picks the part with index 6; unmatched text leaves null and skips the
            // click.
            Part part = brain.parts.Find(p => (p.index + 1).ToString() == line.Trim());
            part?.OnPointerClick(new PointerEventData());
            RunFrames(100);
            Print(brain);
            Console.WriteLine("win: " + brain.win);
        }
    }

    private static void Print(AppBrain brain)
    {
        for (int i = 0; i < 16; i++)
        {
            Part part = brain.parts.Find(p => p.transform.position == Cell(i));
            Console.Write((part == null ? "." : (part.index + 1).ToString()).PadLeft(3) + (i % 4 == 3 ? "\n" : ""));
        }
    }
}
