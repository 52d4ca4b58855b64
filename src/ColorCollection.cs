using System.Collections ;
using System.Drawing ;

namespace TalvoVik 
{
	// The items to list in the combobox must implement this interface 
	public interface ColorCollection : System.Collections.IEnumerable
	{
		/// <summary>
		/// ColorPicker relies on enumeration, IndexOf and the integer indexer.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
		int Count { get ; }
		int IndexOf(string ColorName) ;
		Color this[int i] { get ; }
		Color this[string s] { get ; }
	}
}
