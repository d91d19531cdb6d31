/// <summary>
/// Popup controller that adds nothing to BasePopupUIController.
/// </summary>
public class HintPopupUIController : BasePopupUIController
{
}
