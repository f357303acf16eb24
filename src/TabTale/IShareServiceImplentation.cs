/*
 * Has Init, plus sharing of a subject, body, store URL and headline with an optional image path.
 */
namespace TabTale
{
    public interface IShareServiceImplentation
    {
        void Init();

        void ShareWithImage(string shareSubject, string shareBodyText, string appStoreUrl, string shareHeadLine, string customImagePath=null);
	}
}
