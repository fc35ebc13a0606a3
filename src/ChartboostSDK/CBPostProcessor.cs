namespace ChartboostSDK {
	/// <summary>
	/// Members take implicit values 0 to 2, so reordering or inserting one changes their numbers.
	/// </summary>
	public enum CBStatusBarBehavior
    {
        Ignore,              // Show statusbar, use full screen, native apps (those with a "Use Canvas for rendering" option for example) will not dynamically resize to accommodate the statusbar.
        RespectButtons,      // Show statusbar, hide buttons, native apps (those with a "Use Canvas for rendering" option for example) will dynamically resize to accommodate the statusbar.
        Respect,             // Show statusbar, hide buttons + navbar, native apps (those with a "Use Canvas for rendering" option for example) will dynamically resize to accommodate the statusbar.
    }

	/// <summary>
	/// Values are explicit and start at 1, so no member has the default value 0.
	/// </summary>
	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,	// Represents reaching the highest level overall.
		CURRENT_AREA = 2,		// Represents reaching the highest level in the current area.  
		CHARACTER_LEVEL = 3, 	// Represents reaching a new character level.
		OTHER_SEQUENTIAL = 4, // Represents reaching a new level, where a level is sequential and unique (ie, chapter 1, chapter 2, chapter 3). 
		OTHER_NONSEQUENTIAL = 5, // Represents reaching a new level, where a level is repeatable and/or unordered  (ie, daily, weekly, bosses). 
	}
		
}
