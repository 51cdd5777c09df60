using UnityEngine;

// Scripts which fixes camera issue when run on different phone resolutions.
public class CameraAndroidFix : MonoBehaviour
{

public Canvas canvas;

void Start()
		{
			// Keeps a 9:16 view on every screen by adding letterbox or pillarbox bars. On a
			// 1080x2160 screen, scaleheight = 0.5/0.5625 ≈ 0.889, so bars of about 0.056 go above
			// and below.
			float targetaspect = 9.0f / 16.0f; // aspect ratio 9:16
			float screenaspect = (float)Screen.width / (float)Screen.height;
			float scaleheight = screenaspect / targetaspect;
			
			Camera camera = GetComponent<Camera>();


			// The screen is narrower than 9:16, so the full width is used and the height is
			// reduced.
			if (scaleheight < 1.0f)
			{
				Rect rect = camera.rect;

				rect.width = 1.0f;
				rect.height = scaleheight;
				rect.x = 0;
				rect.y = (1.0f - scaleheight) / 2.0f;
				
				camera.rect = rect;
			}
			else // add pillarbox
			{
				// The screen is wider than 9:16. For example, 9:16 content on a 3:4 screen gives
				// scalewidth 0.75, so 12.5% bars go on each side.
				float scalewidth = 1.0f / scaleheight;
				
				Rect rect = camera.rect;
				
				rect.width = scalewidth;
				rect.height = 1.0f;
				
				rect.x = (1.0f - scalewidth) / 2.0f;
				rect.y = 0;
				
				camera.rect = rect;
			}
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
}
