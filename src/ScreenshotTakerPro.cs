/*
 * Saves one PNG per camera when P or O is pressed. P reads the current screen at window size. O
 * first renders each camera into a 4444 by 2500 texture.
 */
using UnityEngine;
using System.IO;

[System.Serializable]
public class ScreenshotTakerPro : MonoBehaviour {

	// Update is called once per frame
	public virtual void Update () {
	
		if((Input.GetKeyDown("p")) || (Input.GetKeyDown("o"))){
			bool last_render = Input.GetKeyDown("o");
			int width = 4444; // hack to ensure 16/9 ratio highres screenshots
			int height = 2500;
			if(last_render == false) {
				width= Screen.width;
				height=Screen.height;
			}
			Camera[] cameras = FindObjectsOfType(typeof(Camera)) as Camera[];
			int i = 1;
			foreach(Camera c in cameras){
				RenderTexture rt = null;
				if(last_render == true){
					rt = new RenderTexture(width,height,24,RenderTextureFormat.RGB565);
					c.targetTexture = rt;
					c.Render();
				}
				Texture2D screenShot = new Texture2D(width,height, TextureFormat.RGB24, false);
				if(last_render) RenderTexture.active = rt;
				// ReadPixels copies from the active render target, which is the screen for P and
				// the camera's render texture for O.
				screenShot.ReadPixels(new Rect(0,0,width,height),0,0,false);
				if(last_render) RenderTexture.active = null;
				c.targetTexture = null;
				if(last_render) Destroy(rt);
				byte[] bytes = screenShot.EncodeToPNG();
				// get the time
				System.DateTime now = System.DateTime.Now;
				if(((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.WindowsEditor))){
					// Inside the editor, files go under the data folder; in a build, they go one
					// level above it. Each file is named by timestamp plus a camera counter, so
					// shots taken in the same second don't collide.
					File.WriteAllBytes(Application.dataPath+"/screenshots/screen"+now.ToString("dd-MM-yyyy_HH-mm-ss")+" "+i+".png", bytes);
				}else {
					File.WriteAllBytes(Application.dataPath+"/../screenshots/screen"+now.ToString("dd-MM-yyyy_HH-mm-ss")+" "+i+".png", bytes);
				}
				i +=1;
				DestroyImmediate(screenShot);
			
			}
		}
	}
}
