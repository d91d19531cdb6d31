/// <summary>
/// Text identifiers with explicit values, where no member takes the value 4.
/// </summary>
public enum TextsEnum
{ 
	TUTO_1 = 0,
	TUTO_2 = 1,
	GAME_OVER = 2,
	BRAVO = 3,
	
	RESTORE_PURCHASES = 5,
	
	SUPPORT_US = 6,
	ENJOYING = 7,
	REVIEW_NOW = 8,
	NO_THANKS = 9,
	
	LEVEL_UP = 10,
	THANK_YOU = 11,
}
