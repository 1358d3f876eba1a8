// Stand-in for the GUIAnimSystem component of a UI animation asset: nothing the scripts use.
using UnityEngine;

public class GUIAnimSystem : MonoBehaviour
{
}
