// Stand-in for the bl_MiniMap add-on: it keeps the object the minimap follows; nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}
