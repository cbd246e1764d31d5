using UnityEngine;

/// <summary>
/// The way back down: entering it takes the player to the level below, where Scene1 puts them by
/// that level's exit.
/// </summary>
public class PrevLvl : MonoBehaviour {

	//******************** <Trigger Events> ***************************
	void OnTriggerEnter2D (Collider2D _collider) {
		WigoController wigo = _collider.gameObject.GetComponent<WigoController>();
		if(wigo == null) {
			return;
		}

		WigoGame.backed = true;
		SoundEffects.Instance.PlayUpEntrance();
		WigoGame.writeTextsXml ();
		Application.LoadLevel("lvl" + Utils.FormatScoreTxt(WigoGame.puzLvl - 1, 2));
	}
	//********************* </Trigger Events> *************************
}
