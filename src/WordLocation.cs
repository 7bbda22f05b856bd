using System;

namespace Quavitix.InSite.SpellChecker
{
	/// <summary>
	/// Enum for word counting situations
	/// </summary>
    [Flags]
	public enum WordLocation : int
	{
		None = 0,
		Body = 1,
		Title = 2,
		Alt = 4,
		MetaKeywords = 8,
		MetaDescription = 16,
		HTag = 32,
	};

}
