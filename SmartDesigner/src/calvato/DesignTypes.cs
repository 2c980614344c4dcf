/*
 * Declares DesignTypes with the values FotoOrder, Calendar and Fotobook, numbered 0 to 2.
 */
namespace calvato
{
	public enum DesignTypes
	{
		FotoOrder,
		Calendar,
		Fotobook

	}


}
