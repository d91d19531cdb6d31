public class SettingsPopupUIController : BasePopupUIController
{
}
