/*
 * Drives the tutorial overlay: a text panel with a background, a hand hint with its own label, and
 * a joystick hint, each shown or hidden by the methods below. Start keeps hintIcon spinning for as
 * long as it exists. Every ShowTutorial overload and HideTutorial also hide the hand hint, so the
 * panel and the hand never appear together through those calls. The positioned overload also moves
 * the background and starts a looping pulse on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public Transform tutorialBackground;
	public Transform hintIcon;
	public Transform hintHandTexture;
	public Transform hintJoystickObject;
	
	public Text tutorialText;
	public Text hintHandText;
	



	void Start(){
		// Rotates to z = 720 over two seconds, which is two full turns, then loops with linear
		// easing so the spin never visibly stops.
		iTween.RotateTo(hintIcon.gameObject, iTween.Hash("z", 720,"time", 2,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.linear));
	}
	public void ShowTutorialHand(){
		// The background is hidden here while the hand and its label are shown, the reverse of
		// ShowTutorial.
		tutorialBackground.gameObject.SetActive(false);
		hintHandTexture.gameObject.SetActive(true);
		hintHandText.gameObject.SetActive(true);
	}
	public void SetTutorialText(string text_){
		tutorialText.text = text_;
	}
	public void ShowTutorial(string text){
		tutorialText.gameObject.SetActive(true);
		tutorialText.text = text;
		tutorialBackground.gameObject.SetActive(true);
		HideHandTutorial();
	}
	//show tutorial and move to given position
	public void ShowTutorial(string text_ ,Vector3 position_){
		tutorialText.gameObject.SetActive(true);
		tutorialText.text = text_;
		tutorialBackground.gameObject.SetActive(true);
		// The position is set before the tweens start, so the ping-pong scale between 1 and 1.05
		// plays at the new spot, and this object eases its z rotation back to 0.
		tutorialBackground.position = position_;
		HideHandTutorial();
		
		//reset rotation to zero
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 0,"time", 0.5f,"easetype", iTween.EaseType.easeOutBack));
		//ping pong scala animation
		iTween.ScaleTo(tutorialBackground.gameObject, iTween.Hash("x", 1.05f,"y", 1.05f, "time", 0.5f,"looptype",iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear));

	}
	public void HideTutorial(){
		tutorialText.gameObject.SetActive(false);
		tutorialBackground.gameObject.SetActive(false);
		HideHandTutorial();
	}
	
	public void ShowTutorial(bool isTextEnabled){
		// Unlike the string overloads, this leaves the current text unchanged and only sets its
		// visibility.
		tutorialText.gameObject.SetActive(isTextEnabled);
		tutorialBackground.gameObject.SetActive(true);
		HideHandTutorial();
	}
	public void ShowTutorialWithClearText(){
		// The background is shown but the text object's active state is left as it was, so an
		// active text shows empty.
		tutorialText.text = string.Empty;
		tutorialBackground.gameObject.SetActive(true);
	}
	public void HideHandTutorial(){
		hintHandTexture.gameObject.SetActive(false);
		hintHandText.gameObject.SetActive(false);
	}
	
	public void ShowTutorialWithJoystickObject(Vector3 position){
		hintJoystickObject.gameObject.SetActive(true);
		// Position is given in world space, since it is written to transform.position.
		hintJoystickObject.transform.position = position;
	}
	public void HideJoystickTutorial(){
		hintJoystickObject.gameObject.SetActive(false);
	}
}
