/*
 * Holds a lower and an upper text length limit as enum members.
 */
namespace EvvoDex.Core.Parts.Text
{
	public enum TextLength
	{
		Minimum = 3,
		Maximum = 32
	}
}
