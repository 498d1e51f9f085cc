/*
 * Plays a tap effect on the Game layout: each press of mouse button 0 runs an easing named
 * tapEffect on the tapEffect sprite at the pressed position.
 */
using UnityEngine;
using static com.webclap.unityLibraries.LS;
// ゲームプレイ中の操作周りを処理する
public class PointerScript : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (UnityEngine.Input.GetMouseButtonDown(0)) {
			Vector3 tapPoint = com.webclap.unityLibraries.LS.Input.GetMousePosition();
			// Each easing step moves the sprite to the captured tap point and sets its alpha to
			// the eased value; on completion it goes to x 1500 with alpha reset to 1.
			Easing.EasyStart("tapEffect",Easing.Type.Linear, 0.5f, 1f, 0f,
			                 (result) => {
								Control.layouts["Game"].transform.Find("tapEffect").localPosition = new Vector3(tapPoint.x, tapPoint.y, 0f);
								Control.layouts["Game"].transform.Find("tapEffect").GetComponent<UISprite>().alpha = result;
							},
			                 () => {
								Control.layouts["Game"].transform.Find("tapEffect").localPosition = new Vector3(1500f, 0f, 0f);
								Control.layouts["Game"].transform.Find("tapEffect").GetComponent<UISprite>().alpha = 1f;
							});
		}
	}
}
