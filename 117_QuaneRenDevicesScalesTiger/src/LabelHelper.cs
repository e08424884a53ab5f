/*
 * Converts a fixed-width text label into a byte layout. GetLabelData cuts 22 back-to-back slices
 * from character 16 to 895 and hands each to a helper whose name spells its layout. The helpers
 * parse decimal digit groups with byte.Parse and short.Parse and turn shorts and texts into bytes
 * through TigerScaleProtocol. Their results are concatenated in slice order. Helpers that read
 * repeated records emit column by column, all first fields and then all second fields, and some
 * insert zero bytes between groups.
 */
using System;
using System.Collections;

namespace QuaneRen.Devices.Scales.Tiger
{
	/// <summary>
	/// Transform label from a string to array of bytes Tiger formated 
	/// </summary>
	public class LabelHelper
	{
		
		/// <summary>
		/// The input must be at least 895 characters. The slices follow each other from offset 16
		/// (16+11=27, 27+75=102, and so on up to 763+132=895), so the first 16 characters and
		/// anything past 895 are ignored.
		/// </summary>
		public byte[] GetLabelData(string data)
		{
			try
			{
				ArrayList result=new ArrayList();
				string comand_U02U02R02S03U01 = data.Substring( 16,11);
				result.AddRange( GetU02U02R02S03U01(comand_U02U02R02S03U01));
				
                string comand_R05U01R05S03R05S03R05U01B01R05S03R05S03R05U01 = data.Substring( 27,75);
				result.AddRange( GetR05U01R05S03R05S03R05U01B01R05S03R05S03R05U01(comand_R05U01R05S03R05S03R05U01B01R05S03R05S03R05U01));
				
                string comand_U01U02U01R08S03 = data.Substring( 102,28);
				result.AddRange( GetU01U02U01R08S03(comand_U01U02U01R08S03));
				
                string comand_U01B01R04S03 = data.Substring( 130,13);
				result.AddRange( GetU01B01R04S03(comand_U01B01R04S03));
				
                string comand_U01B01R04S03_ = data.Substring( 143,13);
				result.AddRange( GetU01B01R04S03(comand_U01B01R04S03_));
				
                // The largest slice, 348 characters: 12 records of 2+1+3+3+20 characters stored as
                // five columns.
                string comand_R12U02R12U01R12S03R12S03R12C20 = data.Substring( 156,348);
				result.AddRange( GetR12U02R12U01R12S03R12S03R12C20(comand_R12U02R12U01R12S03R12S03R12C20));
				
                string comand_R03U02R03U01R03S03R03S03 = data.Substring( 504,27);
				result.AddRange( GetR03U02R03U01R03S03R03S03(comand_R03U02R03U01R03S03R03S03));
				
                string comand_R03U01B01R12S03 = data.Substring( 531,39);
				result.AddRange( GetR03U01B01R12S03(comand_R03U01B01R12S03));
				
                string comand_R03U01B01R12S03_ = data.Substring( 570,39);
				result.AddRange( GetR03U01B01R12S03(comand_R03U01B01R12S03_));
				
                string comand_U02B01R02S03U01B01R02S03 = data.Substring( 609,15);
				result.AddRange( GetU02B01R02S03U01B01R02S03(comand_U02B01R02S03U01B01R02S03));
				
                string comand_U02U01U02B01R02S03 = data.Substring( 624,11);
				result.AddRange( GetU02U01U02B01R02S03(comand_U02U01U02B01R02S03));
				
                string comand_U02U01R02S03C05 = data.Substring( 635,14);
				result.AddRange( GetU02U01R02S03C05(comand_U02U01R02S03C05));
				
                string comand_U02U01U02R02S03 = data.Substring( 649,11);
				result.AddRange( GetU02U01U02R02S03(comand_U02U01U02R02S03));
				
                string comand_U02U01R02S03C08 = data.Substring( 660,17);
				result.AddRange( GetU02U01R02S03C08(comand_U02U01R02S03C08));
				
                // Slices 677 to 730 repeat the 624 to 677 sequence of four helpers with the same
                // lengths; the trailing underscores only keep the local names distinct.
                string comand_U02U01U02B01R02S03_ = data.Substring( 677,11);
				result.AddRange( GetU02U01U02B01R02S03(comand_U02U01U02B01R02S03_));
				
                string comand_U02U01R02S03C05_ = data.Substring( 688,14);
				result.AddRange( GetU02U01R02S03C05(comand_U02U01R02S03C05_));
				
                string comand_U02U01U02R02S03_ = data.Substring( 702,11);
				result.AddRange( GetU02U01U02R02S03(comand_U02U01U02R02S03_));
				
                string comand_U02U01R02S03C08_ = data.Substring( 713,17);
				result.AddRange( GetU02U01R02S03C08(comand_U02U01R02S03C08_));
				
                string comand_U02U01U02B01R02S03__ = data.Substring( 730,11);
				result.AddRange( GetU02U01U02B01R02S03(comand_U02U01U02B01R02S03__));
				
                string comand_U02U01U02B01R02S03___ = data.Substring( 741,11);
				result.AddRange( GetU02U01U02B01R02S03(comand_U02U01U02B01R02S03___));
				
                string comand_U02U01U02B01R02S03____ = data.Substring( 752,11);
				result.AddRange( GetU02U01U02B01R02S03(comand_U02U01U02B01R02S03____));
				
                string comand_R12U02R12U01R24S03R12C02 = data.Substring( 763,132);
				result.AddRange( GetR12U02R12U01R24S03R12C02(comand_R12U02R12U01R24S03R12C02));

                return (byte[])result.ToArray( typeof( byte));
			}
			catch(Exception exc)
			{
				// Any failure inside is rethrown with the original as InnerException. This covers
				// FormatException from a non-digit, OverflowException from a value too large for
				// byte or short, and ArgumentOutOfRangeException from a short input.
				throw new Exception( "Ошибка чтения этикетки!", exc);
			}

		}

		/// <summary>
		/// Consumes exactly 11 characters: two 2-digit bytes, two 3-digit shorts and one 1-digit
		/// byte, output in that order. For example "01020030045" yields 1, 2, 3, 4 and 5.
		/// </summary>
		private byte[] GetU02U02R02S03U01(string str)
		{
          	ArrayList result=new ArrayList();
			byte field1 = byte.Parse(str.Substring(0,2));
			byte field3 = byte.Parse(str.Substring(2,2));
			short field5 = short.Parse(str.Substring(4,3));
			short field6 = short.Parse(str.Substring(7,3));
			byte field8 = byte.Parse(str.Substring(10,1));
				
			result.Add(field1);
			result.Add(field3);
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field5));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field6));
			result.Add(field8);

            return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Reads 5 records from 75 characters laid out as seven columns. Single digits sit at 0, 35
		/// and 70, and three-digit numbers at 5, 20, 40 and 55. Record 2, for example, takes
		/// characters 2, 11-13, 26-28, 37, 46-48, 61-63 and 72.
		/// </summary>
		private byte[] GetR05U01R05S03R05S03R05U01B01R05S03R05S03R05U01(string str)
		{
 			ArrayList result = new ArrayList();
			ArrayList R1 = new ArrayList();
			ArrayList R2 = new ArrayList();
			ArrayList R3 = new ArrayList();
			ArrayList R4 = new ArrayList();
			ArrayList R6 = new ArrayList();
			ArrayList R7 = new ArrayList();
			ArrayList R8 = new ArrayList();
            

			for(int index=0;index<5;index++)
			{
				
				// A one-digit byte gives 0 to 9, while short.Parse of three characters accepts up
				// to 999 and also a leading minus such as "-12" or surrounding spaces.
				byte field7_1 = byte.Parse(str.Substring(index,1));
				short field9_1 = short.Parse(str.Substring(index*3+5,3));
				short field10_1 = short.Parse(str.Substring(index*3+20,3));
				byte field11_1 = byte.Parse(str.Substring(index+35,1));
				short field13_1 =short.Parse(str.Substring(index*3+40,3));
				short field14_1 = short.Parse(str.Substring(index*3+55,3));
				byte field16_1 = byte.Parse(str.Substring(index+70,1));
				
				
				R1.Add(field7_1);
			
				R2.AddRange(TigerScaleProtocol.Int16ToByteArray(field9_1));
			
				R3.AddRange(TigerScaleProtocol.Int16ToByteArray(field10_1));
							
				R4.Add(field11_1);

				R6.AddRange(TigerScaleProtocol.Int16ToByteArray(field13_1));
			
				R7.AddRange(TigerScaleProtocol.Int16ToByteArray(field14_1));
							
				R8.Add(field16_1);
				

			}
			result.AddRange(R1);
			result.AddRange(R2);
			result.AddRange(R3);
			result.AddRange(R4);
			// new byte() adds a boxed zero byte; adding the literal 0 would box an int and make
			// ToArray(typeof(byte)) throw InvalidCastException.
			result.Add(new byte());
			result.AddRange(R6);
			result.AddRange(R7);
			result.AddRange(R8);

            return (byte[])result.ToArray( typeof( byte));;
		}

		/// <summary>
		/// Consumes 28 characters: a 1-digit, a 2-digit and a 1-digit byte, then eight 3-digit
		/// shorts from offset 4; the three bytes are emitted before the shorts.
		/// </summary>
		private byte[] GetU01U02U01R08S03(string str)
		{
			ArrayList result = new ArrayList();
			ArrayList R1 = new ArrayList();
			byte field1 = byte.Parse(str.Substring(0,1));
			byte field3 = byte.Parse(str.Substring(1,2));
			byte field6 = byte.Parse(str.Substring(3,1));
			
			for(int index=0;index<8;index++)
			{
				short field8 = short.Parse(str.Substring(index* 3+4,3));
				R1.AddRange(TigerScaleProtocol.Int16ToByteArray(field8));
			}	 
	
			result.Add(field1);
			result.Add(field3);
			result.Add(field6);
			result.AddRange(R1);

            return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Consumes 13 characters: one digit, then four 3-digit shorts; a zero byte follows the
		/// first byte, so the shorts start at output offset 2.
		/// </summary>
		private byte[] GetU01B01R04S03(string str)
		{
			ArrayList result = new ArrayList();
			
			byte field1 = byte.Parse(str.Substring(0,1));
			short field3 = short.Parse(str.Substring(1,3));
			short field4 = short.Parse(str.Substring(4,3));
			short field6 = short.Parse(str.Substring(7,3));
			short field7 = short.Parse(str.Substring(10,3));
			
			result.Add(field1);
			result.Add(new byte());
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field3));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field4));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field6));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field7));

            return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Twelve records over 348 characters: 2-digit bytes at 0, single digits at 24, 3-digit
		/// shorts at 36 and at 72, and 20-character texts at 108. Record 11's text therefore ends
		/// at 108+11*20+20=348.
		/// </summary>
		private byte[] GetR12U02R12U01R12S03R12S03R12C20(string str)
		{
			ArrayList result = new ArrayList();
			ArrayList R1 = new ArrayList();
			ArrayList R2 = new ArrayList();
			ArrayList R3 = new ArrayList();
			ArrayList R4 = new ArrayList();
			ArrayList R5 = new ArrayList();
			
			for(int index=0;index<12;index++)
			{
				byte field2_1 = byte.Parse(str.Substring(index*2,2));
				byte field5_1 = byte.Parse(str.Substring(index+24,1));
				short field7_1 = short.Parse(str.Substring(index*3+36,3));
				short field8_1 = short.Parse(str.Substring(index*3+72,3));
				string field13_1 = str.Substring(index * 20 + 108, 20);

				
				R1.Add(field2_1);
			
				R2.Add(field5_1);
			
				R3.AddRange(TigerScaleProtocol.Int16ToByteArray(field7_1));
			
				R4.AddRange(TigerScaleProtocol.Int16ToByteArray(field8_1));

				// Each text is taken as exactly 20 characters, including any padding present in
				// the input.
				R5.AddRange(TigerScaleProtocol.StringToByteArray(field13_1));			
			}
			result.AddRange(R1);
			result.AddRange(R2);
			result.AddRange(R3);
			result.AddRange(R4);
			result.AddRange(R5);

            return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Three records over 27 characters: 2-digit bytes at 0, single digits at 6, and 3-digit
		/// shorts at 9 and at 18, emitted as four columns.
		/// </summary>
		private byte[] GetR03U02R03U01R03S03R03S03(string str)
		{
			ArrayList result = new ArrayList();
			ArrayList R1 = new ArrayList();
			ArrayList R2 = new ArrayList();
			ArrayList R3 = new ArrayList();
			ArrayList R4 = new ArrayList();
			
			for(int index=0;index<3;index++)
			{
				byte field2_1 = byte.Parse(str.Substring(index*2,2));
				byte field5_1 = byte.Parse(str.Substring(index+6,1));
				short field7_1 = short.Parse(str.Substring(index*3+9,3));
				short field8_1 = short.Parse(str.Substring(index*3+18,3));

				R1.Add(field2_1);
				R2.Add(field5_1);
				R3.AddRange(TigerScaleProtocol.Int16ToByteArray(field7_1));
				R4.AddRange(TigerScaleProtocol.Int16ToByteArray(field8_1));
			}
			result.AddRange(R1);
			result.AddRange(R2);
			result.AddRange(R3);
			result.AddRange(R4);

            return (byte[])result.ToArray( typeof( byte));
		}

        /// <summary>
        /// Consumes 39 characters: three single digits, then a zero byte in the output, then twelve
        /// 3-digit shorts starting at character 3.
        /// </summary>
        private byte[] GetR03U01B01R12S03(string str)
        {
            ArrayList result = new ArrayList();
 
            for (int index = 0; index < 3; index++)
            {
                byte field11 = byte.Parse(str.Substring(index, 1));
                result.Add(field11);  
            }
            result.Add(new byte());
            
            for (int index = 0; index < 12; index++)
            {
                short field11 = short.Parse(str.Substring(index*3+3, 3));
                result.AddRange(TigerScaleProtocol.Int16ToByteArray(field11));
            }
            return (byte[])result.ToArray(typeof(byte));
        }

		/// <summary>
		/// Consumes 15 characters as two groups, each a byte, a zero byte and two shorts; the first
		/// group's byte has two digits, the second group's has one.
		/// </summary>
		private byte[] GetU02B01R02S03U01B01R02S03(string str)
		{
			ArrayList result = new ArrayList();
			
			byte field1 = byte.Parse(str.Substring(0,2));
			short field4 = short.Parse(str.Substring(2,3));
			short field5 = short.Parse(str.Substring(5,3));
			byte field7 = byte.Parse(str.Substring(8,1));
			short field10 = short.Parse(str.Substring(9,3));
			short field11 = short.Parse(str.Substring(12,3));

			result.Add(field1);
			result.Add(new byte());
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field4));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field5));
			result.Add(field7);
			result.Add(new byte());
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field10));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field11));

			return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Consumes 11 characters: byte, digit and byte, then a zero byte before two shorts;
		/// GetU02U01U02R02S03 reads the same layout without the zero byte.
		/// </summary>
		private byte[] GetU02U01U02B01R02S03(string str)
		{
			ArrayList result = new ArrayList();
			
			
			byte field1 = byte.Parse(str.Substring(0,2));
			byte field3 = byte.Parse(str.Substring(2,1));
			byte field4 = byte.Parse(str.Substring(3,2));
	
			short field6 = short.Parse(str.Substring(5,3));
			short field7 = short.Parse(str.Substring(8,3));
			result.Add(field1);
			result.Add(field3);
			result.Add(field4);
			result.Add(new byte());
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field6));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field7));
			
			return (byte[])result.ToArray( typeof( byte));
		}
		
		/// <summary>
		/// Consumes 14 characters and ends with a 5-character text at offset 9, which goes through
		/// TigerScaleProtocol.StringToByteArray.
		/// </summary>
		private byte[] GetU02U01R02S03C05(string str)
		{
			ArrayList result = new ArrayList();
			
			byte field1 = byte.Parse(str.Substring(0,2));
			byte field3 = byte.Parse(str.Substring(2,1));
			short field4 = short.Parse(str.Substring(3,3));
			short field5 = short.Parse(str.Substring(6,3));
			string field9 = str.Substring(9,5);

			result.Add(field1);
			result.Add(field3);
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field4));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field5));
			result.AddRange(TigerScaleProtocol.StringToByteArray(field9));
			
			return (byte[])result.ToArray( typeof( byte));
		}
		
		private byte[] GetU02U01U02R02S03(string str)
		{
			ArrayList result = new ArrayList();
			
			
			byte field1 = byte.Parse(str.Substring(0,2));
			byte field3 = byte.Parse(str.Substring(2,1));
			byte field4 = byte.Parse(str.Substring(3,2));
	
			short field6 = short.Parse(str.Substring(5,3));
			short field7 = short.Parse(str.Substring(8,3));
			result.Add(field1);
			result.Add(field3);
			result.Add(field4);
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field6));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field7));
			
			return (byte[])result.ToArray( typeof( byte));
		}
		/// <summary>
		/// Same layout as GetU02U01R02S03C05 except that the text is 8 characters, for 17 in all.
		/// </summary>
		private byte[] GetU02U01R02S03C08(string str)
		{
			ArrayList result = new ArrayList();
			
			
			byte field1 = byte.Parse(str.Substring(0,2));
			byte field3 = byte.Parse(str.Substring(2,1));
			short field4 = short.Parse(str.Substring(3,3));
			short field5 = short.Parse(str.Substring(6,3));
			string field9 = str.Substring(9,8);
			result.Add(field1);
			result.Add(field3);
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field4));
			result.AddRange(TigerScaleProtocol.Int16ToByteArray(field5));
			result.AddRange(TigerScaleProtocol.StringToByteArray(field9));
			
			return (byte[])result.ToArray( typeof( byte));
		}

		/// <summary>
		/// Twelve records over 132 characters, with two-character texts from offset 108. Unlike the
		/// other record helpers, each record's two shorts sit side by side at 36+6*index and
		/// 39+6*index and are appended to one list, so the output keeps them interleaved. Record 1,
		/// for example, reads 42-44 and 45-47.
		/// </summary>
		private byte[] GetR12U02R12U01R24S03R12C02(string str)
		{
			ArrayList result = new ArrayList();
			ArrayList R1 = new ArrayList();
			ArrayList R2 = new ArrayList();
			ArrayList R3 = new ArrayList();
			ArrayList R4 = new ArrayList();
			
			for(int index=0;index<12;index++)
			{
				byte field2_1 = byte.Parse(str.Substring(index*2,2));
				byte field5_1 = byte.Parse(str.Substring(index+24,1));
				short field7_1 = short.Parse(str.Substring(index*2*3+36,3));
				short field8_1 = short.Parse(str.Substring(((index*2)+1)*3+36,3));
				string field13_1 = str.Substring(index*2+108,2);
				

				R1.Add(field2_1);
				R2.Add(field5_1);
				R3.AddRange(TigerScaleProtocol.Int16ToByteArray(field7_1));
				R3.AddRange(TigerScaleProtocol.Int16ToByteArray(field8_1));
				R4.AddRange(TigerScaleProtocol.StringToByteArray(field13_1));			
				
			}
			result.AddRange(R1);
			result.AddRange(R2);
			result.AddRange(R3);
			result.AddRange(R4);

            return (byte[])result.ToArray( typeof( byte));
		}

	}
}
