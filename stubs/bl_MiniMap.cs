// Stand-in for the minimap asset (bl_MiniMap): it keeps the object that the map follows. Nothing is
// drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}
