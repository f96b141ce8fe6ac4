/*
 * Splits one comma-separated two-channel report into tokens and copies fixed positions into the
 * CommonData header and the per-channel string fields. All parsing happens in the constructor.
 * Afterwards the properties only get and set the stored strings, and m_tokens keeps the full split
 * for the object's lifetime.
 */
using System;

namespace Library.Core
{
	public class MultiChannel1_2_pH_pH:CommonData
	{
		/// <summary>
		/// Full token array from Parser.ParseMessage. It is kept after construction but read only
		/// in the constructor.
		/// </summary>
		private String[] m_tokens;

		private String sampleIdCh1 = String.Empty;
		private String phCh1 = String.Empty;
		private String phUnitCh1 = String.Empty;
		private String mvCh1 = String.Empty;
		private String mvUnitCh1 = String.Empty;
		private String tempCh1 = String.Empty;
		private String tempUnitCh1 = String.Empty;
		private String offsetCh1 = String.Empty;
		private String offsetUnitCh1 = String.Empty;
		private String channel1 = String.Empty;
		private String standardizationCh1 = String.Empty;
		private String sampleIdCh2 = String.Empty;
		private String phCh2 = String.Empty;
		private String phUnitCh2 = String.Empty;
		private String mvCh2 = String.Empty;
		private String mvUnitCh2 = String.Empty;
		private String tempCh2 = String.Empty;
		private String tempUnitCh2 = String.Empty;
		private String offsetCh2 = String.Empty;
		private String offsetUnitCh2 = String.Empty;
		private String channel2 = String.Empty;
		private String standardizationCh2 = String.Empty;

        public MultiChannel1_2_pH_pH(String message)
		{
			// The message needs at least 51 tokens, because index 50 is read last, and fewer throw
			// IndexOutOfRangeException. A null or empty message makes ParseMessage return null, so
			// the first index throws NullReferenceException. Trailing commas are trimmed, so an
			// empty final field drops out of the count and also throws.
			m_tokens = Parser.ParseMessage(message);
			// Header tokens 1, 2, 5, 8 and 11 to 14 are read, while 0, 3, 4, 6, 7, 9, 10 and 15
			// are skipped.
			Company = m_tokens[1];
			DeviceModel = m_tokens[2];
			UserId = m_tokens[5];
			MeterSerialNo = m_tokens[8];
			SwRevision = m_tokens[11];
			DateString = m_tokens[12];
			TimeString = m_tokens[13];
			AmPm = m_tokens[14];

			// Channel 1 reads tokens 16, 18, 19, 21, 22, 24, 25, 27, 28, 30 and 32, and skips 17,
			// 20, 23, 26, 29, 31 and 33.
			sampleIdCh1 = m_tokens[16];
			// Assigning through the property or straight to the field, as with sampleIdCh1, has
			// the same effect, since the setters do nothing else.
			PhCh1 = m_tokens[18];
			PhUnitCh1 = m_tokens[19];
			MvCh1 = m_tokens[21];
			MvUnitCh1 = m_tokens[22];
			TempCh1 = m_tokens[24];
			TempUnitCh1 = m_tokens[25];
			OffsetCh1 = m_tokens[27];
			OffsetUnitCh1 = m_tokens[28];
			Channel1 = m_tokens[30];
			StandardizationCh1 = m_tokens[32];

			// Channel 2 repeats the channel 1 layout shifted by 18: sample id 16 becomes 34, pH 18
			// becomes 36, and standardization 32 becomes 50.
			sampleIdCh2 = m_tokens[34];
			PhCh2 = m_tokens[36];
			PhUnitCh2 = m_tokens[37];
			MvCh2 = m_tokens[39];
			MvUnitCh2 = m_tokens[40];
			TempCh2 = m_tokens[42];
			TempUnitCh2 = m_tokens[43];
			OffsetCh2 = m_tokens[45];
			OffsetUnitCh2 = m_tokens[46];
			Channel2 = m_tokens[48];
			StandardizationCh2 = m_tokens[50];
		}

		 public String SampleIdCh1
		 {
			 set { sampleIdCh1 = value; }
			 get { return sampleIdCh1; }
		 }

		 public String PhCh1
		 {
			 set { phCh1 = value; }
			 get { return phCh1; }
		 }

		 public String PhUnitCh1
		 {
			 set { phUnitCh1 = value; }
			 get { return phUnitCh1; }
		 }

		 public String MvCh1
		 {
			 set { mvCh1 = value; }
			 get { return mvCh1; }
		 }

		 public String MvUnitCh1
		 {
			 set { mvUnitCh1 = value; }
			 get { return mvUnitCh1; }
		 }

		 public String TempCh1
		 {
			 set { tempCh1 = value; }
			 get { return tempCh1; }
		 }

		 public String TempUnitCh1
		 {
			 set { tempUnitCh1 = value; }
			 get { return tempUnitCh1; }
		 }

		 public String OffsetCh1
		 {
			 set { offsetCh1 = value; }
			 get { return offsetCh1; }
		 }

		 public String OffsetUnitCh1
		 {
			 set { offsetUnitCh1 = value; }
			 get { return offsetUnitCh1; }
		 }
		 
		 public String Channel1
		 {
			 set { channel1 = value; }
			 get { return channel1; }
		 }

		 public String StandardizationCh1
		 {
			 set { standardizationCh1 = value; }
			 get { return standardizationCh1; }
		 }

		 public String SampleIdCh2
		 {
			 set { sampleIdCh2 = value; }
			 get { return sampleIdCh2; }
		 }

		 public String PhCh2
		 {
			 set { phCh2 = value; }
			 get { return phCh2; }
		 }

		 public String PhUnitCh2
		 {
			 set { phUnitCh2 = value; }
			 get { return phUnitCh2; }
		 }

		 public String MvCh2
		 {
			 set { mvCh2 = value; }
			 get { return mvCh2; }
		 }

		 public String MvUnitCh2
		 {
			 set { mvUnitCh2 = value; }
			 get { return mvUnitCh2; }
		 }

		 public String TempCh2
		 {
			 set { tempCh2 = value; }
			 get { return tempCh2; }
		 }

		 public String TempUnitCh2
		 {
			 set { tempUnitCh2 = value; }
			 get { return tempUnitCh2; }
		 }

		 public String OffsetCh2
		 {
			 set { offsetCh2 = value; }
			 get { return offsetCh2; }
		 }

		 public String OffsetUnitCh2
		 {
			 set { offsetUnitCh2 = value; }
			 get { return offsetUnitCh2; }
		 }
		 
		 public String Channel2
		 {
			 set { channel2 = value; }
			 get { return channel2; }
		 }

		 public String StandardizationCh2
		 {
			 set { standardizationCh2 = value; }
			 get { return standardizationCh2; }
		 }
	}
}
