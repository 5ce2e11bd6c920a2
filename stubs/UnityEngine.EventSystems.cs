// A stand-in for the Unity engine: its event system.
namespace UnityEngine.EventSystems;

public interface IPointerClickHandler
{
    void OnPointerClick(PointerEventData eventData);
}

/// <summary>
/// Empty here; Unity's holds pointer position and button.
/// </summary>
public class PointerEventData
{
}
