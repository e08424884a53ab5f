/*
 * Presenter creation modes; the locator caches an instance only for Single, and builds a new one
 * for the others.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.PresenterManagement
{
    public enum PresenterCreateType
    {
        Single,
        Multiple,
        Static
    }
}
