/*
 * Sets the renderer's texture to the resource at path/textureName, or null if that isn't a
 * Texture.
 */
using UnityEngine;

public class Dynamic3DBackground : MonoBehaviour
{
	public void LoadNewTexture(string path, string textureName)
	{
		renderer.material.mainTexture = Resources.Load(path + "/" + textureName) as Texture;
	}
}
