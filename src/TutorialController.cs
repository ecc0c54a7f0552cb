/*
 * A MonoBehaviour with no members; attached to an object, it adds no behaviour.
 */
#region Using Directives

using UnityEngine;

#endregion

public class TutorialController : MonoBehaviour
{
    #region Methods
    #endregion
}
