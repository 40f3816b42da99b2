/*
 * Shows one grid tile as a RawImage that Awake adds to the object. SetImage loads the tile's two
 * textures and shows the inactive one, and SetSelect switches between them.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class LaunchItem : MonoBehaviour
{
	public RawImage image;

	public Texture2D activeImage;

	public Texture2D deactiveImage;

	private void Awake()
	{
		this.image = this.gameObject.AddComponent<RawImage>();
	}

	public void SetImage(int width, int height, string activeImageName, string deactiveImageName)
	{
		// Both file names are relative to StreamingAssets, and a missing file throws. LoadImage
		// resizes the texture to the image's own dimensions, so width and height are only initial
		// sizes.
		byte[] data = File.ReadAllBytes(Application.streamingAssetsPath + "/" + activeImageName);
		this.activeImage = new Texture2D(width, height);
		this.activeImage.filterMode = FilterMode.Trilinear;
		this.activeImage.LoadImage(data);
		data = File.ReadAllBytes(Application.streamingAssetsPath + "/" + deactiveImageName);
		this.deactiveImage = new Texture2D(width, height);
		this.deactiveImage.filterMode = FilterMode.Trilinear;
		this.deactiveImage.LoadImage(data);
		this.image.texture = this.deactiveImage;
	}

	public void SetSelect(bool selected)
	{
		if (selected)
		{
			this.image.texture = this.activeImage;
		}
		else
		{
			this.image.texture = this.deactiveImage;
		}
	}
}
