using UnityEngine;

/// <summary>
/// Colours one sun ray's mesh from its bottom colour to its top colour, with every alpha scaled by
/// an alpha factor for fading.
/// </summary>
public class SunRayGradient : MonoBehaviour
{
	private Color _topColor = Color.white;
	private Color _bottomColor = Color.white;
	private float _alphaFactor = 1;

	public void Init(float alphaFactor)
	{
		_alphaFactor = alphaFactor;
		_UpdateGradient();
	}

	public void SetColors(Color top, Color bottom)
	{
		_topColor = top;
		_bottomColor = bottom;
		_UpdateGradient();
	}

	public void SetAlphaFactor(float alphaFactor)
	{
		_alphaFactor = alphaFactor;
		_UpdateGradient();
	}

	private void _UpdateGradient()
	{
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if (meshFilter == null)
		{
			return;
		}
		Mesh mesh = meshFilter.mesh;
		Vector2[] uv = mesh.uv;
		Color[] colors = new Color[uv.Length];
		for (int i = 0; i < uv.Length; i++)
		{
			// The uv y coordinate runs from the bottom of the ray (0) to its top (1).
			Color color = Color.Lerp(_bottomColor, _topColor, uv[i].y);
			color.a *= _alphaFactor;
			colors[i] = color;
		}
		mesh.colors = colors;
	}
}
