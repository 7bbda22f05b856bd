/*
 * Error kinds; sorting uses their numeric values, Spelling 0 to Unknown 3.
 */
namespace Quavitix.InSite.SpellChecker
{
  	 public enum WordErrorType : int
	{
		Spelling=0,
		Duplicate,
		Mixed_Case,
		Unknown
	};

}
