/*
 * Contract for a named script engine that runs or evaluates code and exchanges global variables.
 */
namespace Fentanix.RestUI.Core.Scripts
{
    public interface IScriptExecutor
    {
        string Name { get; }

        void Run(string script);

        T Evaluate<T>(string script);

        void SetVariable(string name, object value);

        T GetVariable<T>(string name);
    }
}
