/*
 * Declares three input data kinds, numbered zero, one and two by default.
 */
namespace EvvoDex.Library.Barcode
{
	enum InputDataTypes
	{
		InputData,
		InputDataA,
		InputDataB
	}
}
