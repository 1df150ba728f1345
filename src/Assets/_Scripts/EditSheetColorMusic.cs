/*
 * Empty component, marked to also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EditSheetColorMusic : MonoBehaviour
{
}
