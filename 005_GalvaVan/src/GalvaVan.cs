/*
 * Builds a table-style list on Android from a generic list of objects. The constructor reflects
 * over T's public properties to make one Column per property, with an alignment chosen by type
 * code. carregaList then fills a TableLayout with an optional header row and one TableRow per
 * item, alternating two background colours. Each cell view carries a "row:R;col:C" tag, which the
 * click handlers parse to set SelectedItem, CurrentCell and the highlighted row before raising
 * ItemSelected or ItemLongClick. Rows are found again by view id (SufixRow plus the row index), so
 * highlighting, recolouring and RefreshDataRow all need carregaList to have run first. Column
 * holds per-column settings and ConditionalFormatting rules that recolour a cell when its value
 * matches, and myDialog builds a two-button alert whose buttons each show a toast.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Entidades;
using Extensions;
using static GalvaVan.myGlobal;
using Newtonsoft.Json;
using System.Reflection;
using GalvaVan.Misc;
using Android.Views.InputMethods;
using Android.Provider;
using ModelView;
using System.Linq;
using static Android.Widget.AdapterView;
using System.Xml.Serialization;
using System.IO;
using DTO;
using static Android.App.ActionBar;

namespace GalvaVan
{
	// Information to create a ListView on mobile devices
	public class myListView<T> where T : class
	{
		#region MyListView Properties and Methods

		// Enums
		public enum LinesColor
		{
			/// <summary>
			/// Palette chosen in the constructor: Blue and Gray give two alternating row colours,
			/// while WhiteOnly gives white rows with a light grey selected row.
			/// </summary>
			Blue = 0, Gray = 1, WhiteOnly = 2
		}
		#region Properties

		/// <summary>
		/// Raised by cell clicks and by header clicks; a header click passes row -1 and true as the
		/// third argument.
		/// </summary>
		public event EventHandler<ItemSelecionado> ItemSelected;

		/// <summary>
		/// Raised only from integer, string and decimal cells, the only views that register a
		/// LongClick handler.
		/// </summary>
		public event EventHandler<ItemSelecionado> ItemLongClick;

		/// <summary>
		/// The list given to the constructor; the row number in each cell tag is a position in this
		/// list.
		/// </summary>
		public List<T> DataSource { get; private set; }


		/// <summary>
		/// Backing field for RowIndex; writing through the property also repaints the row.
		/// </summary>
		private int _rowIndex;
		/// <summary>
		/// Screen width in pixels, read at the end of the constructor and used by
		/// ConvertPXtoPercent.
		/// </summary>
		private int LarguraTela { get; set; }

		private void OnItemSelected(ItemSelecionado e)
		{
			ItemSelected?.Invoke(this, e);
		}

		private void OnItemLongClick(ItemSelecionado e)
		{
			ItemLongClick?.Invoke(this, e);
		}

		public List<Column> Columns { get; set; }

		/// <summary>
		/// Static, so one instance is shared by every myListView of every T, and each constructor
		/// replaces it.
		/// </summary>
		public static Cell CurrentCell { get; set; }

		public T SelectedItem { get; private set; }
		
		bool HideColumnHeader { get; set; }

		float FontSize { get; set; }

		bool FontBold { get; set; }

		/// <summary>
		/// Always this; carregaList returns it so calls can be chained.
		/// </summary>
		private myListView<T> Contexto { get; set; }

		/// <summary>
		/// Must be an Activity, because the constructor casts it to one.
		/// </summary>
		public Android.Content.Context _contextExt { get; set; }

		/// <summary>
		/// Set by carregaList; ClearList and row lookups depend on it having been called.
		/// </summary>
		TableLayout _container { get; set; }

		/// <summary>
		/// cor1 colours even rows (0, 2, …) and cor2 odd rows, both in carregaList and when
		/// PintarLinha restores a row.
		/// </summary>
		Color cor1 { get; set; }

		Color cor2 { get; set; }

		Color foreColorLines { get; set; }
		/// <summary>
		/// Text colour given to plain TextViews of the highlighted row, and used by RefreshDataRow
		/// for the rebuilt row.
		/// </summary>
		Color foreColorSelected { get; set; }
		Color backGroundColorSelected { get; set; }

		LinesColor _linesColor { get; set; }

		/// <summary>
		/// Base row height before density scaling; the header row uses it unscaled.
		/// </summary>
		public int _RowHeight { get; set; }

		/// <summary>
		/// Holds the reference to the activity to get the context
		/// </summary>
		private Android.App.Activity _activity;
		/// <summary>
		/// Holds the previous selecter cell row index. This is used to highlight the current selected cell
		/// </summary>
		public int RowIndex
		{
			get { return _rowIndex; }
			// Setting RowIndex repaints through PintarLinha, so the row with that index must
			// already exist in the activity.
			set { _rowIndex = value; PintarLinha(value); }
		}
		/// <summary>
		/// Holds the previous selecter cell column index. This is used to highlight the current selected cell
		/// </summary>
		public int ColumnIndex { get; private set; }

		/// <summary>
		/// Removes all the row objects from the list
		/// </summary>
		public void ClearList()
		{
			// Removes the header row as well as every data row.
			_container.RemoveAllViews();
			_container.RefreshDrawableState();
		}

		
		/// <summary>
		/// Index of the currently highlighted row, or -1 when none; carregaList resets it.
		/// </summary>
		private int IdRowAnterior { get; set; }

		/// <summary>
		/// Density-scaled row height from the last carregaList, reused by RefreshDataRow.
		/// </summary>
		public int _rowHeightLines { get; set; }

		/// <summary>
		/// Offset added to each row index to form the TableRow id; carregaList sets it to the
		/// current millisecond (0–999).
		/// </summary>
		int SufixRow { get; set; }

		#endregion

		#region Methods

		public myListView(List<T> objList, Android.Content.Context contextoExterno,
						   int RowHeight = 70, float fontSize = 12F, bool fontBold = false,
						   bool hideColumnHeader = false, LinesColor _linesColor = LinesColor.Blue)
		{

			try
			{
				Contexto = this;
				_contextExt = contextoExterno;
				_RowHeight = RowHeight;
				FontSize = fontSize;
				FontBold = fontBold;
				HideColumnHeader = hideColumnHeader;
				_activity = (Android.App.Activity)_contextExt;
				// The Blue palette is set here; the switch below handles only Gray and WhiteOnly.
				if (_linesColor == LinesColor.Blue)
				{
					cor1 = Color.Rgb(135, 206, 255);
					cor2 = Color.Rgb(108, 166, 205);
					foreColorLines = Color.Black;
					foreColorSelected = Color.White;
					backGroundColorSelected = Color.Purple;

				}
				switch (_linesColor)
				{
					case LinesColor.Gray:
						cor1 = Color.DimGray;
						cor2 = Color.LightSlateGray;
						foreColorLines = Color.White;
						foreColorSelected = Color.Black;
						backGroundColorSelected = Color.Purple;
						break;
					case LinesColor.WhiteOnly:
						cor1 = Color.White;
						cor2 = Color.White;
						foreColorLines = Color.Black;
						foreColorSelected = Color.Black;
						backGroundColorSelected = Color.Rgb(232, 232, 232);
						break;
				}
				// Column -1 marks that no cell has been clicked yet.
				CurrentCell = new Cell
				{
					ColumnIndex = -1,
					RowIndex = 1,
					Value = null
				};
				Columns = new List<Column>();

				// The type comes from T alone, so columns follow the declared type, not the
				// runtime types of the items.
				Type tipo = GetListType(objList);

				DataSource = objList;

				int ColOrder = -1;

				// Columns follow GetProperties order, and carregaList matches Widths to them by
				// position; ColOrder is the index of the column just added.
				foreach (var column in tipo.GetProperties())
				{
					Columns.Add(new Column
					{
						Key = column.Name,
						Text = column.Name,
						Height = _RowHeight,
						DataType = column.PropertyType.ToTypeCode()
					});
					ColOrder++;
					// Numbers, booleans, dates and objects are centred, decimals go right and
					// strings go left; any other type code keeps the default GravityFlags value.
					switch (Columns[ColOrder].DataType)
					{
						case TypeCode.Object:
						case TypeCode.Boolean:
						case TypeCode.Int16:
						case TypeCode.Int32:
						case TypeCode.Int64:
						case TypeCode.DateTime:
							Columns[ColOrder].TextAlignment = GravityFlags.Center;
							break;
						case TypeCode.Decimal:
							Columns[ColOrder].TextAlignment = GravityFlags.CenterVertical | GravityFlags.Right;
							break;
						case TypeCode.String:
							Columns[ColOrder].TextAlignment = GravityFlags.CenterVertical | GravityFlags.Left;
							break;
					}



				}

				LarguraTela = _contextExt.Resources.DisplayMetrics.WidthPixels;
			}
			catch(Exception ex)
			{
				throw;
			}
		}

		private Type GetListType(List<T> obj)
		{
			return typeof(T);
		}

		/// <summary>
		/// Clears the ListView and populates it based upon the passed generic list argument.
		/// Widths must contain an integer value for every property in the passed object
		/// </summary>
		/// <param name="container">A TableLayout</param>
		/// <param name="Widths">Array containing integer values for the size (percentage) of the containing cells</param>
		/// <returns></returns>
		public myListView<T> carregaList(TableLayout container, params int[] Widths)
		{
			try
			{
				// Stored before ClearList, which clears this container.
				_container = container;

				// Clear out everything
				ClearList();
				IdRowAnterior = -1;
				// Row ids become SufixRow + rowId; for example, millisecond 412 and row 3 give id
				// 415, which PintarLinha later looks up.
				SufixRow = DateTime.Now.Millisecond;
				int operacionalFactorDensity = myConfig.DensidadeResolucao;

				// The density setting is a percentage, and integer division truncates: for
				// example, 70 × 133 / 100 = 93.1, which becomes 93.
				int automaticRowHeight = (_RowHeight * operacionalFactorDensity) / 100;

				_rowHeightLines = automaticRowHeight;

				// Update the widths of each column
				for (int x = 0; x < Widths.Length; x++)
				{
					Columns[x].Width = Widths[x];
					Columns[x].Visible = (Widths[x] == 0 ? false : true);
				}

				// Build the cabecalho

				DrawCabecalho(container, Widths);



				// Row 0 gets cor1, row 1 cor2, and so on; PintarLinha relies on the same parity.
				bool isPar = true;

				for (int rowId = 0; rowId < DataSource.Count; rowId++)
				{

					var tRow = new TableRow(_contextExt);
					tRow.SetBackgroundColor(isPar ? cor1 : cor2);
					tRow.SetMinimumHeight(automaticRowHeight);
					tRow.SetGravity(GravityFlags.CenterVertical);
					tRow.Id = SufixRow + rowId;
					isPar = !isPar;

					PreencherCelula(rowId, tRow, automaticRowHeight);

					// This integer tag is on the row itself; the click handlers read the string
					// tags on the cells.
					tRow.Tag = rowId;

					container.AddView(tRow);
				}

				// listing everything out to the UI
				container.RefreshDrawableState();
			}
			catch(Exception ex)
			{
				throw;
			}


			return Contexto;
		}

		/// <summary>
		/// Rebuilds every cell of one row from DataSource[rowId]. It clears the row first, so
		/// RefreshDataRow can call it again on an existing row.
		/// </summary>
		private void PreencherCelula(int rowId, TableRow tableRow, int automaticRowHeight)
		{
		

			tableRow.RemoveAllViews();


			for (int x = 0; x < Columns.Count; x++)
			{
				
				// The value is read by reflection for every column, hidden ones included, before
				// the visibility check.
				object CellValue = DataSource[rowId].GetType().GetProperty(Columns[x].Key).GetValue(DataSource[rowId]);

				if (Columns[x].Visible == false)
				{
					continue;
				}

				switch (Columns[x].DataType)
				{
					case TypeCode.Int64:
					case TypeCode.Int16:
					case TypeCode.Int32:
						var tInt = new TextView(_contextExt);
						tInt.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tInt.SetBackgroundColor(Color.Transparent);
						if (FontBold == true)
						{
							tInt.SetTypeface(null, TypefaceStyle.Bold);
						}
						tInt.Gravity = Columns[x].TextAlignment;
						// A zero becomes blank when HiddenDefaultValue is set. Otherwise a Format
						// is applied through long, e.g. "D5" on 42 gives "00042".
						if (Columns[x].HiddenDefaultValue == true && CellValue.ToString().Equals("0"))
						{
							CellValue = "";
						}
						else if (Columns[x].Format != null)
						{
							CellValue = long.Parse(CellValue.ToString()).ToString(Columns[x].Format);
						}

						tInt.SetText(CellValue.ToString(), TextView.BufferType.Normal);
						tInt.SetTextColor(foreColorLines);

						// color a cell is any exist a formula to use
						if (Columns[x].Formulas.Count > 0)
						{
							Columns[x].ApplyFormulas(tInt, CellValue);
						}



						tInt.SetTextSize(ComplexUnitType.Dip, FontSize);
						tInt.SetHeight(automaticRowHeight);
						tInt.Click += Cell_Click;
						tInt.LongClick += Cell_LongClick;
						// The tag's col is the index into Columns, hidden columns included, so
						// "row:2;col:4" means DataSource[2] and Columns[4].
						tInt.Tag = string.Format("row:{0};col:{1}", rowId, x);
						tableRow.AddView(tInt);
						break;
					case TypeCode.String:
						var tComboText = new TextView(_contextExt);
						if (FontBold == true)
						{
							tComboText.SetTypeface(null, TypefaceStyle.Bold);
						}

						tComboText.SetAllCaps(false);

						// Whitespace-only text is blanked; a null value is shown as an empty
						// string further down in any case.
						if (Columns[x].HiddenDefaultValue == true)
						{
							if ((CellValue ?? "").ToString().Trim().Length.Equals(0))
							{
								CellValue = "";
							}
						}
						tComboText.SetPadding(5, 0, 0, 0);
						tComboText.SetBackgroundColor(Color.Transparent);
						tComboText.Gravity = Columns[x].TextAlignment;
						tComboText.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tComboText.SetTextColor(foreColorLines);
						tComboText.SetTextSize(ComplexUnitType.Dip, FontSize);
						tComboText.SetHeight(automaticRowHeight);
						// The second padding call replaces the first, so the 15-pixel left padding
						// is the one that stays.
						tComboText.SetPadding(15, 0, 0, 0);
						tComboText.SetText((CellValue ?? "").ToString(), TextView.BufferType.Normal);
						tComboText.Tag = string.Format("row:{0};col:{1}", rowId, x);
						tComboText.Click += Cell_Click;

						tComboText.LongClick += Cell_LongClick;
						// color a cell is any exist a formula to use
						if (Columns[x].Formulas.Count > 0)
						{
							Columns[x].ApplyFormulas(tComboText, CellValue);
						}
						tableRow.AddView(tComboText);
						tComboText = null;
						break;
					case TypeCode.Decimal:
						var tCurrency = new TextView(_contextExt);
						if (FontBold == true)
						{
							tCurrency.SetTypeface(null, TypefaceStyle.Bold);
						}
						// The cast needs a boxed decimal. Without a Format, "N2" gives two
						// decimals with group separators taken from the current culture.
						if (Columns[x].HiddenDefaultValue == true && (decimal)CellValue == 0)
						{
							CellValue = "";
						}
						else
						{
							CellValue = decimal.Parse(CellValue.ToString()).ToString(Columns[x].Format ?? "N2");
						}
						tCurrency.SetPadding(0, 0, 15, 0);
						tCurrency.SetBackgroundColor(Color.Transparent);
						tCurrency.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tCurrency.Gravity = Columns[x].TextAlignment;
						tCurrency.SetHeight(automaticRowHeight);
						tCurrency.SetText(CellValue.ToString(), TextView.BufferType.Normal);
						tCurrency.SetTextSize(ComplexUnitType.Dip, FontSize);
						tCurrency.SetTextColor(foreColorLines);
						tCurrency.Tag = string.Format("row:{0};col:{1}", rowId, x);
						tCurrency.Click += Cell_Click;
						tCurrency.LongClick += Cell_LongClick;
						// color a cell is any exist a formula to use
						if (Columns[x].Formulas.Count > 0)
						{
							Columns[x].ApplyFormulas(tCurrency, CellValue);
						}
						tableRow.AddView(tCurrency);
						tCurrency = null;
						break;
					// A boolean becomes a CheckBox parsed from the value's text ("True"/"False");
					// it gets no long-click handler and no conditional formatting.
					case TypeCode.Boolean:
						var tBoolean = new CheckBox(_contextExt);
						tBoolean.Checked = bool.Parse(CellValue.ToString());
						tBoolean.SetHeight(automaticRowHeight);
						tBoolean.SetTextSize(ComplexUnitType.Pt, 8);
						tBoolean.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tBoolean.Tag = string.Format("row:{0};col:{1}", rowId, x);
						tBoolean.Click += Cell_Click;
						tBoolean.SetBackgroundColor(Color.Transparent);
						tableRow.AddView(tBoolean);

						break;
					case TypeCode.DateTime:
						var tDate = new TextView(_contextExt);
						tDate.SetAllCaps(false);
						if (FontBold == true)
						{
							tDate.SetTypeface(null, TypefaceStyle.Bold);
						}
						// DateTime.MinValue is blanked when HiddenDefaultValue is set; other dates
						// are reparsed from text and formatted, "dd/MM/yyyy" by default.
						if (Columns[x].HiddenDefaultValue == true && (DateTime)CellValue == new DateTime(1, 1, 1))
						{
							CellValue = "";
						}
						else
						{
							CellValue = DateTime.Parse(CellValue.ToString()).ToString(Columns[x].Format ?? "dd/MM/yyyy");
						}

						tDate.Gravity = Columns[x].TextAlignment;

						tDate.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tDate.SetText(CellValue.ToString(), TextView.BufferType.Normal);
						tDate.SetTextColor(foreColorLines);
						tDate.SetTextSize(ComplexUnitType.Dip, FontSize);
						tDate.SetHeight(automaticRowHeight);
						tDate.Tag = string.Format("row:{0};col:{1}", rowId, x);
						tDate.Click += Cell_Click;
						tDate.SetBackgroundColor(Color.Transparent);


						// color a cell is any exist a formula to use
						if (Columns[x].Formulas.Count > 0)
						{
							Columns[x].ApplyFormulas(tDate, CellValue);
						}

						tableRow.AddView(tDate);
						break;
					case TypeCode.Object:
						// Converte imagem do Resource em Drawable
						if (Columns[x].Key.ToLower().StartsWith("img"))
						{
							if (CellValue != null)
							{
								Android.Widget.LinearLayout linImagem = new Android.Widget.LinearLayout(_contextExt);
								linImagem.SetGravity(GravityFlags.Center);
								linImagem.SetMinimumWidth(ConvertPXtoPercent(Columns[x].Width));
								linImagem.SetMinimumHeight(automaticRowHeight);

								var imagem = new ImageButton(_contextExt);
								imagem.SetImageResource(Int32.Parse(CellValue.ToString()));
								imagem.LayoutParameters = new ViewGroup.LayoutParams(ConvertPXtoPercent(Columns[x].Width), automaticRowHeight);
								imagem.Tag = string.Format("row:{0};col:{1}", rowId, x);
								imagem.SetPadding(10, 0, 0, 0);
								imagem.SetBackgroundColor(Color.Transparent);
								imagem.Click += Cell_Click;
								linImagem.AddView(imagem);
								tableRow.AddView(linImagem);
								// Leaves the switch, so the empty filler cell below is added only
								// when no image was drawn.
								break;
							}
						}
						// No image (a null one, or a column of another type): an empty cell of the
						// column's width keeps the later cells under their headers.
						var tVazio = new TextView(_contextExt);
						tVazio.SetWidth(ConvertPXtoPercent(Columns[x].Width));
						tVazio.SetHeight(automaticRowHeight);
						tableRow.AddView(tVazio);
						break;
				}
			}

		}

		/// <summary>
		/// Adds one header row unless HideColumnHeader is set. It uses the unscaled _RowHeight and
		/// id -199, which can't collide with row ids because those are never negative.
		/// </summary>
		private void DrawCabecalho(TableLayout container, params int[] Widths)
		{
			if (HideColumnHeader == false)
			{
				var tRow = new TableRow(_contextExt);
				tRow.Id = -199;
				tRow.SetMinimumHeight(_RowHeight);
				for (int x = 0; x < (Columns.Count); x++)
				{


					// Keeps the header in step with the data cells, which skip the same hidden
					// columns.
					if (Columns[x].Width == 0 || Columns[x].Visible == false)
					{
						Columns[x].Visible = false;
						continue;
					}
					// Format column Width
					int Width = 0;

					TextView th = new TextView(this._contextExt);
					th.SetWidth(Width);
					// Strips the "img" prefix when the header text was left as the key:
					// "imgStatus" becomes "Status", then "STATUS".
					if (Columns[x].Key.ToLower().StartsWith("img") && Columns[x].Text == Columns[x].Key)
					{
						Columns[x].Text = Columns[x].Key.Substring(3);
					}
					th.SetText(Columns[x].Text.ToUpper(), TextView.BufferType.Normal);
					th.SetTextColor(Color.Black);
					th.SetBackgroundColor(Color.Rgb(212, 212, 212));
					th.SetHeight(_RowHeight);
					th.SetMaxHeight(_RowHeight);

					// Known type codes are written back unchanged. Any other code, such as Double,
					// becomes Object, so PreencherCelula later draws that column as an image or a
					// blank cell.
					switch (Columns[x].DataType)
					{
						case TypeCode.String:
							th.Gravity = Columns[x].TextAlignment;
							th.SetPadding(15, 0, 0, 0);
							Columns[x].DataType = TypeCode.String;
							break;
						case TypeCode.Decimal:
							th.Gravity = Columns[x].TextAlignment;
							th.SetPadding(0, 0, 15, 0);
							Columns[x].DataType = TypeCode.Decimal;
							break;
						case TypeCode.DateTime:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.DateTime;
							break;
						case TypeCode.Int16:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.Int16;
							break;
						case TypeCode.Int32:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.Int32;
							break;
						case TypeCode.Int64:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.Int64;
							break;
						case TypeCode.Boolean:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.Boolean;
							break;
						default:
							th.Gravity = Columns[x].TextAlignment;
							Columns[x].DataType = TypeCode.Object;
							break;
					}

					if (Columns[x].HeaderIsHiperlink == true)
					{
						th.PaintFlags = PaintFlags.UnderlineText;
						th.SetTextColor(Color.Blue);
					}

					// Row -1 in the tag marks a header cell for ColumnHeader_Click.
					th.Tag = string.Format("row:-1;col:{0}", x);
					th.Click += ColumnHeader_Click;
					tRow.AddView(th);
				}
				container.AddView(tRow);
			}
		}

		/// <summary>
		/// Parses the tag and raises ItemSelected with the column index, row -1 and true; the
		/// selection state is left unchanged.
		/// </summary>
		private void ColumnHeader_Click(object sender, EventArgs e)
		{
			var tag = ((TextView)sender).Tag.ToString();
			var xcol = tag.Split(';')[1].Split(':')[1];
			var yrow = tag.Split(';')[0].Split(':')[1];

			OnItemSelected(new ItemSelecionado(int.Parse(xcol), int.Parse(yrow), true));

		}

		/// <summary>
		/// Sets SelectedItem and highlights the row, but leaves RowIndex, ColumnIndex and
		/// CurrentCell unchanged. The TextView cast holds because only TextView-based cells
		/// register this handler.
		/// </summary>
		private void Cell_LongClick(object sender, View.LongClickEventArgs e)
		{
			try
			{
				var tag = ((TextView)sender).Tag.ToString();
				var xcol = tag.Split(';')[1].Split(':')[1];
				var yrow = tag.Split(';')[0].Split(':')[1];

				SelectedItem = DataSource[yrow.ToInt32()];
				PintarLinha(yrow.ToInt32());
				OnItemLongClick(new ItemSelecionado(int.Parse(xcol), int.Parse(yrow), false));
			}catch(Exception ex)
			{
				throw;
			}
			
		}

		/// <summary>
		/// Cell_Click is fired when user click in cell.
		/// </summary>
		/// <param name="sender">object Sender</param>
		/// <param name="e">Event Args</param>
		private void Cell_Click(object sender, EventArgs e)
		{
			var tag = ((View)sender).Tag.ToString();
			var xcol = tag.Split(';')[1].Split(':')[1];
			var yrow = tag.Split(';')[0].Split(':')[1];

			SelectedItem = DataSource[yrow.ToInt32()];
			this.RowIndex = yrow.ToInt32();
			this.ColumnIndex = xcol.ToInt32();

			CurrentCell.RowIndex = this.RowIndex;
			CurrentCell.ColumnIndex = this.ColumnIndex;

			// The value is read from the item itself, not from the formatted text shown in the
			// cell.
			CurrentCell.Value = SelectedItem.GetType().GetProperty(Columns[xcol.ToInt32()].Key).GetValue(SelectedItem);
			OnItemSelected(new ItemSelecionado(int.Parse(xcol), int.Parse(yrow), false));

		}

		/// <summary>
		/// Recolours one row without touching IdRowAnterior, so PintarLinha won't restore this
		/// row's colours later.
		/// </summary>
		public void SetBackGroundColorRow(Color color, int IdRow)
		{
			TableRow tRow = _activity.FindViewById<TableRow>(SufixRow + IdRow);
			tRow.SetBackgroundColor(color);
			tRow.RefreshDrawableState();
			for (int col = 0; col < tRow.ChildCount; col++)
			{
				var cell = tRow.GetChildAt(col);
				// An exact type match, so CheckBoxes, which derive from TextView, keep their text
				// colour.
				if (cell.GetType() == typeof(TextView))
				{
					((TextView)cell).SetTextColor(foreColorSelected);
				}
				cell.RefreshDrawableState();
			}
		}

		/// <summary>
		/// Converts a percentage of screen width into pixels with integer division: for example,
		/// width 1080 at 25 gives 270.
		/// </summary>
		private int ConvertPXtoPercent(int TamanhoPercView)
		{
			var TamanhoPercentual = ((LarguraTela * TamanhoPercView) / 100);

			return TamanhoPercentual;
		}

		/// <summary>
		/// Divides by the display density: for example, 100 px at density 2.0 gives 50 dp.
		/// </summary>
		private float dpFromPx(Context context, float px)
		{
			return px / context.Resources.DisplayMetrics.Density;
		}

		private float pxFromDp(Context context, float dp)

		{

			// The inverse of dpFromPx: 50 dp at density 2.0 gives 100 px.
			return dp* context.Resources.DisplayMetrics.Density;
		}

		/// <summary>
		/// Highlights one row and restores the previously highlighted row's colours, then records
		/// the new row index.
		/// </summary>
		private void PintarLinha(int RowId)
		{
			// Verifica se clicou na mesma linha que estava selecionada
			if (IdRowAnterior.Equals(RowId))
			{
				return;
			}

			// The lookup goes through the activity, so the container must be attached to that
			// activity's view hierarchy.
			TableRow tRow = _activity.FindViewById<TableRow>(SufixRow + RowId);
			tRow.SetBackgroundColor(backGroundColorSelected);
			tRow.RefreshDrawableState();
			for (int col = 0; col < tRow.ChildCount; col++)
			{
				var cell = tRow.GetChildAt(col);
				if (cell.GetType() == typeof(TextView))
				{
					((TextView)cell).SetTextColor(foreColorSelected);
				}
				cell.RefreshDrawableState();
			}

			if (IdRowAnterior > -1)
			{
				// Retorna ao default a linha anterior
				int par = (IdRowAnterior + 1) % 2;
				Color color = (par == 0 ? cor2 : cor1);
				TableRow tRow2 = _activity.FindViewById<TableRow>(SufixRow + IdRowAnterior);
				tRow2.SetBackgroundColor(color);
				tRow2.RefreshDrawableState();
				for (int col = 0; col < tRow2.ChildCount; col++)
				{
					var cell = tRow2.GetChildAt(col);
					if (cell.GetType() == typeof(TextView))
					{
						((TextView)cell).SetTextColor(foreColorLines);
					}

					cell.RefreshDrawableState();
				}
			}
			IdRowAnterior = RowId;
		}

		/// <summary>
		/// Rebuilds the cells of RowIndex from the current item data. It swaps in the selected text
		/// colour while rebuilding, then restores it; the row background isn't touched, so the
		/// highlight stays.
		/// </summary>
		public void RefreshDataRow()
		{
			TableRow tRow = _activity.FindViewById<TableRow>(SufixRow + RowIndex);
			Color corOriginal = this.foreColorLines;
			this.foreColorLines = foreColorSelected;
			PreencherCelula(this.RowIndex, tRow, _rowHeightLines);
			this.foreColorLines = corOriginal;

		}

		/// <summary>
		/// IdColumn is a child position within the row. Hidden columns have no child, so it differs
		/// from the tag's col when a hidden column comes earlier. It stops at the first match, and
		/// a child that isn't a plain TextView is left unchanged.
		/// </summary>
		public void SetForeColorCell(Color color, int IdRow, int IdColumn)
		{
			TableRow tRow = _activity.FindViewById<TableRow>(SufixRow + IdRow);
			tRow.RefreshDrawableState();
			for (int col = 0; col < tRow.ChildCount; col++)
			{
				if (IdColumn == col)
				{
					var cell = tRow.GetChildAt(col);
					if (cell.GetType() == typeof(TextView))
					{

						((TextView)cell).SetTextColor(color);
						cell.RefreshDrawableState();
						return;
					}
				}
			}
		}
		#endregion

		#endregion

	}

	/// <summary>
	/// The cell from the last Cell_Click: its row, its column index into Columns, and its raw
	/// property value.
	/// </summary>
	public class Cell
	{
		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public object Value { get; set; }
	}

	// Information to create a column on that will be used to create a ListView on mobile devices
	public class Column
	{
		public Column()
		{
			// Formulas start empty, which PreencherCelula checks before calling ApplyFormulas.
			Formulas = new List<ConditionalFormatting>();
		}

		/// <summary>
		/// When true, the header text is drawn underlined and blue.
		/// </summary>
		public bool HeaderIsHiperlink { get; set; }

		public string Text { get; set; }
		/// <summary>
		/// The property name; PreencherCelula and Cell_Click read values by reflection with it.
		/// </summary>
		public string Key { get; set; }
		/// <summary>
		/// Set by carregaList from the width: false when the width is 0 or not given.
		/// </summary>
		public bool Visible { get; set; }
		/// <summary>
		/// A percentage of screen width, converted to pixels by ConvertPXtoPercent.
		/// </summary>
		public int Width { get; set; }
		public int Height { get; set; }
		public GravityFlags TextAlignment { get; set; }
		public TypeCode DataType { get; set; }
		public List<ConditionalFormatting> Formulas { get; set; }
		/// <summary>
		/// A .NET format string; when it is null, decimals use "N2", dates use "dd/MM/yyyy" and
		/// integers are shown unformatted.
		/// </summary>
		public string Format { get; set; }
		/// <summary>
		/// Shows zero, blank text or DateTime.MinValue as an empty cell.
		/// </summary>
		public bool HiddenDefaultValue { get; set; }

		/// <summary>
		/// Runs every rule in order, so a later match overwrites colours from an earlier one, and
		/// Transparent means "leave unchanged". For decimal and date cells, and integer cells with
		/// a Format or a blanked zero, the value received is already the formatted string.
		/// </summary>
		public void ApplyFormulas(View view, object value)
		{
			Formulas.ForEach(l =>
			 {
				 if (view.GetType() == typeof(TextView))
				 {
					 TextView xView = (TextView)view;
					 if (l.ResultFormula(this.DataType, value) == true)
					 {
						 if (l.BackGroundColor != Color.Transparent)
						 {
							 xView.SetBackgroundColor(l.BackGroundColor);
						 }

						 if (l.TextColor != Color.Transparent)
						 {
							 xView.SetTextColor(l.TextColor);
						 }
					 }
					 xView.RefreshDrawableState();
				 }
			 });

		}

	}

	public class ConditionalFormatting
	{
		/// <summary>
		/// With Indefinido and transparent colours, ResultFormula returns false and nothing
		/// changes.
		/// </summary>
		public ConditionalFormatting()
		{
			this.Operator = Operators.Indefinido;
			this.BackGroundColor = Color.Transparent;
			this.TextColor = Color.Transparent;
		}

		public ConditionalFormatting(Operators _operator, object _conditionValue,
									 Color _textColor, Color _backgroundColor)
		{
			this.Operator = _operator;
			this.BackGroundColor = _backgroundColor;
			this.TextColor = _textColor;
			this.ConditionValue = _conditionValue;
		}

		public Operators Operator { get; set; }

		public object ConditionValue { get; set; }

		public Color TextColor { get; set; }

		public Color BackGroundColor { get; set; }

		/// <summary>
		/// Evaluate the result of a logical expression using formula stored
		/// </summary>
		/// <param name="dataTypeField">TypeCode of the field that have the expression</param>
		/// <param name="value">the value of the field that have the expression</param>
		/// <returns></returns>
		public bool ResultFormula(TypeCode dataTypeField, object value)
		{
			// Indefinido and any operator not handled below fall through to false.
			switch (Operator)
			{
				case Operators.Igual:
					// This is object.Equals, so types must match: boxed int 5 and long 5 differ,
					// and so do "5" and 5.
					if (Equals(this.ConditionValue, value))
					{
						return true;
					}
					break;
				case Operators.MaiorQue:
					// Comparisons apply only to integer and decimal type codes; any other type
					// code returns false.
					switch (dataTypeField)
					{
						case TypeCode.Int64:
						case TypeCode.Int16:
						case TypeCode.Int32:
							return value.ToObjectInt64() > this.ConditionValue.ToObjectInt64();
						case TypeCode.Decimal:
							return value.ToDecimalAndroid() > this.ConditionValue.ToDecimalAndroid();
					}
					break;
				case Operators.MenorQue:
					switch (dataTypeField)
					{
						case TypeCode.Int64:
						case TypeCode.Int16:
						case TypeCode.Int32:
							return value.ToObjectInt64() < this.ConditionValue.ToObjectInt64();
						case TypeCode.Decimal:
							return value.ToDecimalAndroid() < this.ConditionValue.ToDecimalAndroid();
					}
					break;
				case Operators.ContainsString:
					// Case-insensitive substring test; a null value or ConditionValue makes
					// ToString throw a NullReferenceException.
					var resultado = value.ToString().ToLower().Contains(this.ConditionValue.ToString().ToLower());
					return resultado;
			}
			return false;
		}
	}

	public class myDialog : DialogFragment
	{
		/// <summary>
		/// Stores the bundle as the fragment's Arguments, which DialogFragment keeps when the
		/// fragment is recreated.
		/// </summary>
		public static myDialog NewInstance(Bundle bundle)
		{
			myDialog fragment = new myDialog();
			fragment.Arguments = bundle;
			return fragment;
		}

		/// <summary>
		/// Builds the server-contact failure alert. Both buttons only show a toast, and
		/// AlertDialog's default button behaviour closes the dialog.
		/// </summary>
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
			alert.SetTitle("Solicitação falhou");
			alert.SetMessage("Não foi possível estabelecer contato com o servidor!!!!");
			alert.SetPositiveButton("Repetir", (senderAlert, args) =>
			{
				Toast.MakeText(Activity, "Deleted!", ToastLength.Short).Show();
			});
			alert.SetNegativeButton("Abortar", (senderAlert, args) =>
			{
				Toast.MakeText(Activity, "Cancelled!", ToastLength.Short).Show();
			});

			return alert.Create();
		}
	}
}
