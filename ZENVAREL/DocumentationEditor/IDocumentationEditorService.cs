/*
 * Declares one operation that edits a documentation store, given a parent service provider.
 */
using System;
using ZENVAREL.Storage;

namespace ZENVAREL.DocumentationEditor
{
    public interface IDocumentationEditorService
    {
        void EditDocumentation(IDocumentationStore Store, IServiceProvider ParentServices);
    }
}
