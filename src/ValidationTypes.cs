/*
 * Enumerates eleven validation kinds numbered zero to ten; the final trailing comment writes ten
 * in hexadecimal.
 */
namespace LANTERIX
{
	public enum ValidationTypes
	{
		PositiveDecimal = 0,		//	0
		Decimal = 1,				//	1
		DutchDecimal,				//  2
		PositiveNonDecimal,			//	3
		NonDecimal,					//	4
		DatesDDMMYYYY,				//	5
		DatesDDMMYY,				//	6
		DatesDD_MMM_YYYY,			//	7
		Email,						//	8
		IPAddress,					//	9
		URL							//	A
	}	
}
