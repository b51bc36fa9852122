using UnityEngine;

/// <summary>
/// A touch button: a tap raises TouchDown_Click_Event with the button's object; Normal and
/// Selected switch its sprite.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler (GameObject sender);
	public event ClickHandler TouchDown_Click_Event;

	public Sprite normalSprite;
	public Sprite selectedSprite;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}

	public void Normal () {
		GetComponent<SpriteRenderer> ().sprite = normalSprite;
	}

	public void Selected () {
		GetComponent<SpriteRenderer> ().sprite = selectedSprite;
	}
}
