/*
 * Holds a name and an integer value given to its constructor.
 */
namespace telvavel.dh.dh
{
	public class ConstBase
	{
		public string name;
		public int	iValue;
		
		public ConstBase(string name, int iValue)
		{
			this.name = name;
			this.iValue = iValue;
		}
	}

}
