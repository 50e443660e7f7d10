using System;

namespace GalneVio
{
	/// <summary>
	/// Класс отображения количества страниц
	/// </summary>
	[Serializable]
	public class Pagination
	{
		private int _pageCount = 1, _pageNumber = 1, _pageSize = 20;
		private int _rowCount;

		/// <summary>
		/// Получает или задает, сколько страниц нужно показать
		/// </summary>
		public Int32 PageCount
		{
			get
			{
				return this._pageCount;
			}
			set
			{
				this._pageCount = value;
			}
		}

		/// <summary>
		/// Получает или устанавливает, какую страницу отображать
		/// </summary>
		public Int32 PageNumber
		{
			get
			{
				return this._pageNumber;
			}
			set
			{
				this._pageNumber = value;
			}
		}

		/// <summary> 
		/// Получает смещение первой записи текущей страницы.
		/// </summary>
		public Int32 PageOffset
		{
			get
			{
				// For example, page 3 with size 20 starts at record 40.
				return (this.PageNumber - 1) * this.PageSize;
			}
		}

		/// <summary>
		/// Получает или устанавливает размер страницы
		/// </summary>
		public Int32 PageSize
		{
			get
			{
				return this._pageSize;
			}
			set
			{
				this._pageSize = value;
			}
		}

		/// <summary>
		/// Получает или устанавливает общее количество записей (строк). При установке пересчитывается PageCount
		/// и, при необходимости, корректируется PageNumber.
		/// </summary>
		public Int32 RowCount
		{
			get
			{
				return this._rowCount;
			}
			set
			{
				this._rowCount = value;
				//Автоматически рассчитать количество страниц.
				//Номер текущей страницы не может превышать количество страниц.
				if (this._pageSize > 0)
				{
					// Rounds up: 41 rows at size 20 give 3 pages. Zero rows also give 1 page,
					// because integer division of -1 by 20 is 0.
					this.PageCount = ((value - 1) / this._pageSize) + 1;
					// Only the upper bound is corrected; a page number below 1 is left as it is.
					if (this._pageNumber > this.PageCount)
					{
						this.PageNumber = this.PageCount;
					}
				}
			}
		}
	}
}
