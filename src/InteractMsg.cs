using UnityEngine;

public class InteractMsg : MonoBehaviour, IFActioner
{
    public int idMessage = 0;
	public string customMsg;
	private bool turnedOn = false;
	
	/// <summary>
	/// Looks up idMessage through the shared TextItems.txt slot, shows it in the message box and
	/// marks it as viewed for the books menu.
	/// </summary>
	public void wigoAction()
	{
		TextItems.txt.setId(idMessage);
		WigoGame.markTextAsViewed(idMessage);

		MsgText.msg.show ( TextItems.txt.text);
		turnedOn =! turnedOn;
    }
}
