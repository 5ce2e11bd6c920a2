// A stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public struct Color
{
    public static Color red;
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class Sprite
{
}

public class Object
{
    /// <summary>
    /// Unlike Unity, rotation is ignored, the tag is not copied and components are shallow copies,
    /// so reference fields stay shared with the original.
    /// </summary>
    public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation) where T : Component
    {
        GameObject copy = new GameObject();
        copy.transform.position = position;
        foreach (Component component in original.gameObject.components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return (T)copy.components[original.gameObject.components.IndexOf(original)];
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
}

public class Transform : Component
{
    public Vector2 position;
}

public class MonoBehaviour : Component
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}

public class Collider2D : Component
{
    public float size;
    public bool isTrigger;
}

public class GameObject
{
    public static List<GameObject> scene = new List<GameObject>();
    public string tag;
    public Transform transform = new Transform();
    public List<Component> components = new List<Component>();

    public GameObject()
    {
        transform.gameObject = this;
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public bool TryGetComponent<T>(out T component)
    {
        component = GetComponent<T>();
        return component != null;
    }

    public void SendMessage(string methodName, params object[] args)
    {
        foreach (Component component in components)
        {
            // A missing method is skipped silently here, while Unity's default reports an error
            // when no component receives the message.
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
        }
    }
}

public struct RaycastHit2D
{
    public Transform transform;
}

public static class Physics2D
{
    public static List<Collider2D> Colliders()
    {
        return GameObject.scene.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
    }

    // Exact for the unit, axis-aligned rays that the game casts.
    public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
    {
        Vector2 end = new Vector2(origin.x + direction.x * distance, origin.y + direction.y * distance);
        // Hits come back in scene order, not sorted by distance as in Unity.
        return Colliders().Where(c => Touches(origin, end, c.transform.position, c.size / 2))
            .Select(c => new RaycastHit2D { transform = c.transform }).ToArray();
    }

    public static bool Touches(Vector2 from, Vector2 to, Vector2 center, float half)
    {
        return Math.Min(from.x, to.x) <= center.x + half && Math.Max(from.x, to.x) >= center.x - half
            && Math.Min(from.y, to.y) <= center.y + half && Math.Max(from.y, to.y) >= center.y - half;
    }
}

public static class Random
{
    public static int Range(int minInclusive, int maxExclusive)
    {
        return System.Random.Shared.Next(minInclusive, maxExclusive);
    }
}

public static class Time
{
    public static int frameCount;

    public static void RunFrame()
    {
        frameCount++;
        List<Collider2D> colliders = Physics2D.Colliders();
        foreach (Collider2D trigger in colliders.Where(c => c.isTrigger))
        {
            foreach (Collider2D other in colliders.Where(c => c != trigger && Physics2D.Touches(trigger.transform.position, trigger.transform.position, c.transform.position, (trigger.size + c.size) / 2)))
            {
                trigger.gameObject.SendMessage("OnTriggerStay2D", other);
            }
        }
        foreach (GameObject gameObject in GameObject.scene)
        {
            gameObject.SendMessage("Update");
        }
    }
}

public static class Gizmos
{
    public static Color color;

    /// <summary>
    /// Draws nothing, unlike Unity, which shows the ray in the Scene view.
    /// </summary>
    public static void DrawRay(Vector2 from, Vector2 direction)
    {
    }
}
