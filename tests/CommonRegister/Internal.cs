using System;
using System.Linq;
using System.Reflection;

namespace CommonRegisterTests
{
    /// <summary>
    /// Reaches CommonRegister's internal members by reflection. The assembly carries [ThemeInfo] from PresentationFramework,
    /// which Mono cannot load: Mono aborts the test host when a test reaches the internals through InternalsVisibleTo.
    /// </summary>
    static class Internal
    {
        const BindingFlags Any = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static Type Type(string name) => typeof(CommonRegister.Enums.EnumResultType).Assembly.GetType("CommonRegister." + name, true);

        public static object Get(string type, string field) => Type(type).GetField(field, Any).GetValue(null);

        public static object Call(string type, string method, params object[] args) => Invoke(type, method, null, args);

        public static object Call<T>(string type, string method, params object[] args) => Invoke(type, method, typeof(T), args);

        static object Invoke(string type, string method, Type generic, object[] args)
        {
            var m = Type(type).GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return (generic == null ? m : m.MakeGenericMethod(generic)).Invoke(null, args);
        }
    }
}
