/*
 * Holds one country as a code and display name pair, both set by the constructor.
 */
namespace MelveLor
{
	public class CountryBraroLin
	{
		public CountryBraroLin(string code, string name)
		{
			this.countryName = name;
			this.countryCode = code;
		}

		public string countryName = "";

		public string countryCode = "";
	}
}
