/*
 * Lets a clicked tile slide into the cell of an adjacent object tagged "Player". Rays are cast up,
 * down, right and left in that order, and the first such hit swaps its position with this tile's.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum Directions
{
    up,
    down,
    left,
    right
}

public class Part : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Scratch copy of this tile's position used during a swap.
    /// </summary>
    Vector2 pos;
    /// <summary>
    /// Solved-order number, set by AppBrain and compared by FinishPoints.
    /// </summary>
    public int index;

    public void OnPointerClick(PointerEventData eventData)
    {
        // The ray is 1.3 long and cells are 2.5 apart, so for colliders no wider than a cell only
        // orthogonal neighbours can be hit.
        RaycastHit2D[] dirUp = Physics2D.RaycastAll(transform.position, new Vector2(0, 1), 1.3f);
        foreach (RaycastHit2D h in dirUp)
        {
            if (h.transform.gameObject.tag == "Player")
            {
                pos = transform.position;
                transform.position = h.transform.position;
                h.transform.position = pos;
                // Return after one swap, so a tile moves at most once per click.
                return;
            }
        }

        RaycastHit2D[] dirDown = Physics2D.RaycastAll(transform.position, new Vector2(0, -1), 1.3f);
        foreach (RaycastHit2D h in dirDown)
        {
            if (h.transform.gameObject.tag == "Player")
            {
                pos = transform.position;
                transform.position = h.transform.position;
                h.transform.position = pos;
                return;
            }
        }

        RaycastHit2D[] dirRight = Physics2D.RaycastAll(transform.position, new Vector2(1, 0), 1.3f);
        foreach (RaycastHit2D h in dirRight)
        {
            if (h.transform.gameObject.tag == "Player")
            {
                pos = transform.position;
                transform.position = h.transform.position;
                h.transform.position = pos;
                return;
            }
        }

        RaycastHit2D[] dirLeft = Physics2D.RaycastAll(transform.position, new Vector2(-1, 0), 1.3f);
        foreach (RaycastHit2D h in dirLeft)
        {
            if (h.transform.gameObject.tag == "Player")
            {
                pos = transform.position;
                transform.position = h.transform.position;
                h.transform.position = pos;
                return;
            }
        }
    }

    /// <summary>
    /// Draws the four probe directions in the Scene view while selected.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawRay(transform.position, new Vector2(0, 1.5f));
        Gizmos.DrawRay(transform.position, new Vector2(0, -1.5f));
        Gizmos.DrawRay(transform.position, new Vector2(-1.5f, 0));
        Gizmos.DrawRay(transform.position, new Vector2(1.5f, 0));
    }
}
