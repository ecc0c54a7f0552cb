using UnityEngine;

/// <summary>
/// The number a button carries: its stage, upgrade panel or shop item.
/// </summary>
public class ButtonIndex : MonoBehaviour
{
    public int index;
}
