/*
 * Sets a flag while a part overlaps this trigger, telling whether the part's index matches.
 */
using UnityEngine;

public class FinishPoints : MonoBehaviour
{
    public int index;
    public bool part_on_current_place = false;

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.TryGetComponent(out Part p))
        {
            part_on_current_place = index == p.index;
        }
    }
}
