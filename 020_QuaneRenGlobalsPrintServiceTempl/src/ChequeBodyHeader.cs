/*
 * A band placed as the cheque's body header; it accepts child bands, limited to
 * CommonPropertyTemplateBand and CompositeTemplateItemBand.
 */
using System;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
	[TemplateEditorComponent]
	public sealed class ChequeBodyHeader : ChequeBaseTemplateBand
	{
		internal override ChequePart BandType
		{
			get { return ChequePart.BodyHeader; }
		}

		public ChequeBodyHeader()
			: base(true)
		{
			// Enables adding child bands, which AllowChildBandType below then filters by type.
			AllowAddBands = true;
		}

		public override IToolboxItem ToolboxItem
		{
			get { return new ToolboxItem(CultureStrings.ChequeBodyHeaderTemplateBand, "ChequeBodyHeader", new TemplateGroup(ComponentType.Band), () => new ChequeBodyHeader()); }
		}

		protected override bool AllowChildBandType(TemplateBand band)
		{
			// Null throws ArgumentNullException; every band type other than the two listed returns
			// false.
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
