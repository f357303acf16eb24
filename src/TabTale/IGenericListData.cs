/*
 * Accepts a value of generic type TData through SetData.
 */
namespace TabTale
{
    public interface IGenericListData<TData>
    {
        void SetData(TData data);
    }
}
