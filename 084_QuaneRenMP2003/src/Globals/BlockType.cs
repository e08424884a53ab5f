/*
 * Flags enum whose bits combine, so bkSales plus bkSync gives 3.
 */
using System;

namespace QuaneRen.MP2003.Globals {
	[Flags, Serializable]
	public enum BlockType {
		bkAbsent=0,
		bkSales=0x01,
		bkSync=0x02
	}
}
