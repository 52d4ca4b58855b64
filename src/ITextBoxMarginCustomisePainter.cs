/*
 * Contract for a painter that reports a margin width and draws into a rectangle.
 */
using System.Drawing ;

namespace TalvoVik
{
	public interface ITextBoxMarginCustomisePainter
	{
		int GetMarginWidth() ;
		void Draw( Graphics gfx, Rectangle rcDraw, bool rightToLeft ) ;
	}
}
