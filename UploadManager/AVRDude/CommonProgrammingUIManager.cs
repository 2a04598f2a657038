using System;
using ZENVAREL.Programmers;
using ZENVAREL.Programmers.AVRDude;

namespace UploadManager.AVRDude
{
    /// <summary>
    /// Factors out all implementation of UI handling that is common across the programming solutions in the bundle.  
    /// This centralizes much of the logic in the bundle.
    /// </summary>
    /// <typeparam name="TProgrammingData">The type of data information this instance manages.</typeparam>
    class CommonProgrammingUIManager<TProgrammingData> where TProgrammingData : CommonProgrammingData
    {
        private readonly CommonProgrammingUIControls m_Controls;
        private TProgrammingData m_ProgramData;
        private readonly DeviceTemplateManager m_DeviceTemplateManager;

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="ProgrammingData">The data that will be controlled by the UI elements backing this programmer.
        /// Required, cannot be null, cannot throw an exception.</param>
        /// <param name="dtm">An instance of the device template manager that will house all templates available in this session.
        /// Required, cannot be null, cannot throw an exception.</param>
        /// <param name="Controls">The group of controls that can change to affect the underlying programming data instance and react to changes in that instance.
        /// Required, cannot be null, cannot throw an exception.</param>
        /// <exception cref="ArgumentNullException">Thrown if any parameters are null.</exception>
        public CommonProgrammingUIManager(TProgrammingData ProgrammingData, 
                                          DeviceTemplateManager dtm,
                                          CommonProgrammingUIControls Controls)
        {
            // Each argument is checked in parameter order. When several are null, the exception
            // names ProgrammingData first, then dtm, then Controls.
            if (ProgrammingData == null)
                throw new ArgumentNullException(nameof(ProgrammingData));
            m_ProgramData = ProgrammingData;
            if (dtm == null)
                throw new ArgumentNullException(nameof(dtm));
            // Kept by reference, so templates loaded into the shared manager later are visible
            // through it.
            m_DeviceTemplateManager = dtm;
            if (Controls == null)
                throw new ArgumentNullException(nameof(Controls));
            m_Controls = Controls;
        }
    }
}
