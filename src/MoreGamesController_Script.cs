using UnityEngine;

[System.Serializable]
public class MoreGamesController_Script : MonoBehaviour {
	
	private float originalWidth; // you screen width in pixel
	private float originalHeight; // you screen height in pixel
	private Vector3 scale;
	public GUISkin skin;
	
	public MoreGamesController_Script () {
		originalWidth = 1024f;
		originalHeight = 768f;
	}
	
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	 public virtual void OnGUI() {
		/********************************* area for scale **********************************/ 
		
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		GUI.skin.label.fontSize = 30;
		/********************************* area for scale **********************************/ 
				
		if(GUI.Button(new Rect (100, originalHeight-120, 100, 100), "Back"))
			Application.LoadLevel("mainMenuScene");
		/********************************* area for scale **********************************/ 		
		
		GUI.matrix = svMat; // restore matrix
		
		/********************************* area for scale **********************************/ 		
	
	}

	public virtual void Main () {
	}

}
