/*
 * Empty component; ExecuteInEditMode makes Unity run it in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortingLayerExposed : MonoBehaviour 
{
}
