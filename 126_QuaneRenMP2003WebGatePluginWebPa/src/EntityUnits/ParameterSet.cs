using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits {
	/// <summary>Параметры модуля, по индексу и по имени.</summary>
	public class ParameterSet {
		private List<RequestParameter> parameters = new List<RequestParameter>();

		public ParameterSet() {
		}

		public ParameterSet(IEnumerable<RequestParameter> eParameters) {
			parameters.AddRange(eParameters);
		}

		public void Add(RequestParameter parameter) {
			parameters.Add(parameter);
		}

		public int Count {
			get { return parameters.Count; }
		}

		public RequestParameter this[int index] {
			get { return parameters[index]; }
		}

		/// <summary>Параметр по имени или null.</summary>
		public RequestParameter this[string name] {
			get {
				foreach(RequestParameter parameter in parameters) {
					if(parameter.Name == name) {
						return parameter;
					}
				}
				return null;
			}
		}

		/// <summary>Параметры, входящие в набор.</summary>
		public ParameterSet GetSetParameters(RequestSet set) {
			ParameterSet result = new ParameterSet();
			foreach(RequestParameter parameter in parameters) {
				if(set == RequestSet.All || parameter.Set == set) {
					result.Add(parameter);
				}
			}
			return result;
		}
	}
}
