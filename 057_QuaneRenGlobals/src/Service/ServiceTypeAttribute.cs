/*
 * Attribute that is allowed only on classes and records a ServiceType value, which can be read
 * back through reflection.
 */
using System;

namespace QuaneRen.Globals.Service
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ServiceTypeAttribute : Attribute
	{
		private ServiceType serviceType;

		public ServiceTypeAttribute(ServiceType serviceType)
		{
			this.serviceType = serviceType;
		}

		public ServiceType ServiceType
		{
			get
			{
				return serviceType;
			}
		}
	}
}
