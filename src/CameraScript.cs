/*
 * Letterboxes or pillarboxes the camera every frame so the rendered area keeps a 16:9 ratio in any
 * window.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		float targetaspect = 16.0f / 9.0f;

		float windowaspect = (float)Screen.width / (float)Screen.height;

		float scaleheight = windowaspect / targetaspect;

		Camera camera = this.GetComponent<Camera>();

		// A 4:3 window gives scaleheight 0.75, so the viewport is full width, 0.75 high and raised
		// 0.125 from the bottom.
		if (scaleheight < 1.0f) {
		
			Rect r = camera.rect;

			r.width = 1.0f;
			r.height = scaleheight;
			r.x = 0;
			r.y = (1.0f - scaleheight) / 2.0f;

			camera.rect = r;
		}
		else
		{
			float scalewidth = 1.0f / scaleheight;

			Rect r = camera.rect;

			r.width = scalewidth;
			r.height = 1.0f;
			r.x = (1.0f -scalewidth) / 2.0f;
			r.y = 0;

			camera.rect = r;
		}
	}
}
