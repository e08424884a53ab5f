/*
 * Declares the contract for storing Function objects, looked up by id or by owning group id,
 * together with their Parameter children. Parameters have their own read, save, create and delete
 * calls, separate from saving a function. DBInterfacesFactory exposes one implementation, and new
 * objects come back through out parameters.
 */
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess
{
    /// <summary>
    /// Summary description for IFunctionGateway.
    /// </summary>
    public interface IFunctionGateway
    {
        Function[] GetFunctions();

        Function[] GetFunctionsOfGroup(int groupDbId);

        Function GetFunction(int dbId);

        bool CanBeSaved(Function function);

        bool CanParameterBeSaved(Function function, Parameter parameter);

        void SetFunction(Function function);

        void Delete(Function function);

        void CreateNewFunction(out Function function, int groupId);

        Parameter[] GetFunctionParameters(int functionDbId);

        void SetParameter(Parameter parameter);

        void CreateParameter(out Parameter parameter, int functionDbId);

        void DeleteParam(Parameter parameter);
    }
}
