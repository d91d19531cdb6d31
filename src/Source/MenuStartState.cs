/// What the catalog shows when it is reached.
public enum MenuStartState
{
	SHOW_MAIN_MENU
}
