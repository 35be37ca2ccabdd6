// Stand-in for NGUI's UIFont (a bitmap font prefab; no glyphs here): labels only hold a reference to it.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
