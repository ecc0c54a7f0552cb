/*
 * Shows the Blood value in font a on textMeshBlood once in Start, so Blood must be set before
 * then, and removes the object one second later.
 */
using UnityEngine;

public class TextMeshDamage : MonoBehaviour
{
    public tk2dFontData a;
    public tk2dTextMesh textMeshBlood;
    public int Blood;

    private void Start()
    {
        textMeshBlood.font = a;
        textMeshBlood.text = Blood.ToString();
        textMeshBlood.Commit();
        Destroy(gameObject, 1f);
    }
}
