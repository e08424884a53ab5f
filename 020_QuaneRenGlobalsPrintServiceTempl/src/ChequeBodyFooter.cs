/*
 * A band placed as the cheque's body footer that may hold child bands, accepting only
 * CommonPropertyTemplateBand and CompositeTemplateItemBand instances.
 */
using System;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
	[TemplateEditorComponent]
	public sealed class ChequeBodyFooter : ChequeBaseTemplateBand
	{
		internal override ChequePart BandType
		{
			get { return ChequePart.BodyFooter; }
		}

		public override IToolboxItem ToolboxItem
		{
			get { return new ToolboxItem(CultureStrings.ChequeBodyFooterTemplateBandName, "ChequeBodyFooter", new TemplateGroup(ComponentType.Band), () => new ChequeBodyFooter()); }
		}
		
		public ChequeBodyFooter()
			: base(true)
		{
			// Enables adding child bands, which AllowChildBandType below then filters by type.
			AllowAddBands = true;
		}

		protected override bool AllowChildBandType(TemplateBand band)
		{
			// Rejects null with ArgumentNullException; any other band type returns false.
			if (band == null)
				throw new ArgumentNullException("band");
            if (band is CommonPropertyTemplateBand)
                return true;
            if (band is CompositeTemplateItemBand)
                return true;
            return false;
		}
	}
}
