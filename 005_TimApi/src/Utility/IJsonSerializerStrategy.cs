using System;
using System.CodeDom.Compiler;

namespace SOLVEFEN.TimApi.Utility {
    #region JsonSerializer
    [GeneratedCode("simple-json", "1.0.0")]
    interface IJsonSerializerStrategy
    {
        bool TrySerializeNonPrimitiveObject(object input, out object output);
        object DeserializeObject(object value, Type type);
    }
    #endregion
}
