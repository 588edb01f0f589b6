/*
 * Extension that converts an int to enum T by value; 1 gives NFEntrada.FormaPgtoNFEnt.Prazo.
 */
using System;

namespace ModelView
{
    public static class ExtensionMV
    {
        public static T IntToEnum<T>(this int value)
        {
            return (T)Enum.ToObject(typeof(T), int.Parse(value.ToString()));
        }

    }
}
