/*
 * Role parts: head, eye colour, eyebrow, eyelash and body, numbered one to five.
 */
namespace TabTale.Zenmenia
{
	public enum RoleMegaTypes
	{
		None = 0,
		Head = 1,
		Eyecolor = 2,
		Eyebrow =3,
		Eyelash =4,
		Body =5,
	}
}
