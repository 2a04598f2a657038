/*
 * Adapts a fixed visualizer description and a creation delegate to the visualizer factory
 * interface. Create takes no arguments and runs the delegate, and ToString reports the
 * description's creation id.
 */
using System;

namespace ZENVAREL.Factory
{
    public class GenericVisualizerFactory<TVisualizer> : Visualizers.Factory.IVisualizerFactory
     where TVisualizer : Visualizers.IVisualizerInstance
    {
        private readonly Visualizers.VisualizerDescription m_Description;
        private readonly Func<Visualizers.IVisualizerInstance> m_Creator;
        public GenericVisualizerFactory(Visualizers.VisualizerDescription desc, Func<Visualizers.IVisualizerInstance> Creator)
        {
            if (desc == null)
                throw new ArgumentNullException("desc");
            m_Description = desc;
            if (Creator == null)
                throw new ArgumentNullException("Creator");
            m_Creator = Creator;
        }

        public Visualizers.VisualizerDescription Description
        {
            get { return m_Description; }
        }

        /// <summary>
        /// Any argument is rejected: Create() runs the delegate, but Create(content) throws
        /// ArgumentException, so this factory cannot serve VisualizerManager's content-based
        /// creation paths. Whether each call yields a new instance depends entirely on the
        /// delegate.
        /// </summary>
        public Visualizers.IVisualizerInstance Create(params object[] aParameters)
        {
            if (aParameters.Length > 0)
                throw new ArgumentException("Too many parameters");
            return m_Creator();
        }

        public override string ToString()
        {
            return m_Description.CreationId.ToString();
        }
    }
}
