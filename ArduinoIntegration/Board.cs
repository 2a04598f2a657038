using System.Collections.Generic;

namespace ArduinoIntegration
{
    using Dictionary = System.Collections.Generic.Dictionary<string, string>;


    public class Board
    {
        /// <summary>
        /// Setters are internal so only this library populates boards.
        /// </summary>
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string BoardMacroName { get; internal set; }

        public string Frequency { get; internal set; }

        /// <summary>
        /// May be null; GatherUploadPatterns skips boards without one.
        /// </summary>
        public ToolPattern UploadTool { get; internal set; }          // file to be uploaded
        public ToolPattern ProgramTool { get; internal set; }         // file to be programmed if any
        public ToolPattern EraseTool { get; internal set; }           // erase flash tool
        public ToolPattern BootloaderTool { get; internal set; }      // bootloader to be programmed if any
    }
}
