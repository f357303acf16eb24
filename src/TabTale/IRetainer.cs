/*
 * Retains an object, in an untyped form and in a generic form constrained to classes.
 */
using System;

namespace TabTale
{
    public interface IRetainer
    {
        void Retain(System.Object obj);
    }

    public interface IRetainer<TObject> where TObject : class
    {
        void Retain(TObject obj);
    }
}
