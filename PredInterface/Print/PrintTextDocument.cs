using System;
using System.Drawing;
using System.Drawing.Printing;

namespace PredInterface.Print
{
	/// <summary>
	/// Prints lines of text in one font inside the page margins, on as many pages as they need.
	/// </summary>
	public class PrintTextDocument : PrintDocument
	{
		#region Constructors

		public PrintTextDocument(PrinterSettings pSettings, PageSettings pgSettings, string[] lines, Font font)
		{
			this.PrinterSettings = pSettings;
			this.DefaultPageSettings = pgSettings;
			_lines = lines;
			_font = font;
		}

		#endregion

		#region Protected Methods

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			_nextLine = 0;
		}

		/// <summary>
		/// Draws as many lines as fit between the top and bottom margins, at the left margin.
		/// </summary>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Rectangle bounds = e.MarginBounds;
			float lineHeight = _font.GetHeight(e.Graphics);
			float y = bounds.Top;

			while (_nextLine < _lines.Length && (y + lineHeight <= bounds.Bottom || y == bounds.Top))
			{
				e.Graphics.DrawString(_lines[_nextLine], _font, Brushes.Black, bounds.Left, y);
				y += lineHeight;
				_nextLine++;
			}
			e.HasMorePages = _nextLine < _lines.Length;
		}

		#endregion

		#region Private Fields

		private string[] _lines;
		private Font _font;
		private int _nextLine;

		#endregion
	}
}
