using System.Collections.Generic;

namespace ZENVAREL.Programmers
{
    /// <summary>
    /// Source of the loaded device templates and the programmers they can be paired with.
    /// </summary>
    public interface IDeviceTemplateManager
    {
        IList<ProgrammerData> Programmers { get; }
        List<AVRDude.DeviceTemplate> Templates { get; }

        void LoadTemplates(string strTemplateFilePath);
        AVRDude.DeviceTemplate GetTemplateWithId(string strId);
    }
}
