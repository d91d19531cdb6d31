public class PrivacyPopupUIController : BasePopupUIController
{
}
