/*
 * Defines a grid column whose cells are created from a DataGridViewQuantityCell template.
 */
using System.Windows.Forms;
using System;

namespace QuaneRen.MP2003.Globals.Forms
{
    public class DataGridViewQuantityColumn : DataGridViewColumn
    {
        public DataGridViewQuantityColumn(): base(new DataGridViewQuantityCell())
	    {
	    }
        public override DataGridViewCell CellTemplate
		{
			get 
			{
				return base.CellTemplate;
			}
			// A non-null template is accepted only when its type is assignable from
			// DataGridViewQuantityCell; any other type throws InvalidCastException. Null goes to
			// the base unchecked.
			set 
			{
				// Ensure that the cell used for the template is a DataGridViewQuantityCell.
				if (value != null && 
					!value.GetType().IsAssignableFrom(typeof(DataGridViewQuantityCell))) 
				{
					throw new InvalidCastException("Cell must be a DataGridViewQuantityCell");
				}
				base.CellTemplate = value;
			}
		}
    }
}
