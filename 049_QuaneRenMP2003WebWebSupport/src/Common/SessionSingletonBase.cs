/*
 * Gives each user session one lazily created T, stored in the session under a key built from T's
 * full type name. Different T types get separate slots, and repeated reads within one session
 * return the same object.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace QuaneRen.MP2003.Web.WebSupport.Common
{    
    public class SessionSingletonBase<T>
        where T : new()
    {
        public static T Instance
        {
            get
            {
                HttpSessionState instanceHolder = HttpContext.Current.Session;
                
                T obj = (T)instanceHolder[SessionMemberName];
                                      
                // A missing entry reads as null, so the first read in a session creates and stores
                // the object.
                if (obj == null) 
                {
                    obj = Activator.CreateInstance<T>();
                    instanceHolder[SessionMemberName] = obj;
                }

                return obj;
            }
        }

        public static string SessionMemberName
        {
            get
            {
                return "EntityItemController < T >" + typeof(T).FullName;
            }
        }
    }
}
