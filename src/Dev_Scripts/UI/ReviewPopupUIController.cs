/// The rate invite: rating the game stops the invites.
public class ReviewPopupUIController : BasePopupUIController
{
	public void OnRateClick()
	{
		AdOrInviteRooter.SetGameToRated();
		Close();
	}
}
