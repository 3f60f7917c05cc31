/*
 * Runs JavaScript on one Jint engine with CLR access, so scripts, evaluations and variables share
 * global state across calls.
 */
using Jint;
using Jint.Native;
using Fentanix.RestUI.Core.Scripts;

namespace Fentanix.RestUI.Scripts
{
    public class JavaScriptExecutor : IScriptExecutor
    {
        private Jint.Engine engine;

        public JavaScriptExecutor()
        {
            engine = new Jint.Engine(cfg =>
            {
                cfg.AllowClr();
            });
        }

        public string Name => "js";

        public void Run(string script)
        {
            // Unlike Evaluate, script errors here reach the caller.
            engine.Execute(script);
        }

        public T Evaluate<T>(string script)
        {
            try
            {
                // Converts the last statement's completion value to a CLR object; any script or
                // cast failure yields default(T).
                return (T)engine.Execute(script).GetCompletionValue().ToObject();
            }
            catch
            {
                return default(T);
            }
        }


        public void SetVariable(string name,object value)
        {
            engine.SetValue(name, value);
        }

        public T GetVariable<T>(string name)
        {
            try
            {
                // An undefined or mistyped variable yields default(T) instead of throwing.
                return (T)engine.GetValue(name).ToObject();
            }
            catch
            {
                return default(T);
            }
        }
    }
}
