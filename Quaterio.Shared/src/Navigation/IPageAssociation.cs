using System;
using System.Collections.Generic;

namespace Quaterio.Shared.Navigation
{
    /// <summary>Adds the platform's page type for each page key.</summary>
    public interface IPageAssociation
    {
        void AssociatePages(Dictionary<string, Type> pageKeys);
    }
}
