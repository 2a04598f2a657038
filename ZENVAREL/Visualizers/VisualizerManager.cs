/*
 * Tracks live visualizer instances created through a factory provider, and records the instance
 * ids of removed ones. There are three creation paths: by creation id, reusing an existing
 * instance for singletons; by creation id plus content, reusing one already viewing that content;
 * and a default visualizer for content. Each path registers the result through AddVisualizer,
 * which also subscribes to Disposed. Disposal or DeleteVisualizer drops an instance and records
 * its InstanceId once. Reset disposes everything and clears both lists.
 */
using ZENVAREL.Content;
using ZENVAREL.Visualizers.Factory;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace ZENVAREL.Visualizers
{
    public class VisualizerManager : IVisualizerManager, IContentManager<IVisualizerInstance, IContent>
    {
        private readonly IVisualizerFactoryProvider m_FactoryProvider;
        private readonly List<IVisualizerInstance> m_Visualizers = new List<IVisualizerInstance>();
        /// <summary>
        /// Instance ids of visualizers removed by disposal or DeleteVisualizer, each listed at most
        /// once; only Reset clears it.
        /// </summary>
        private readonly List<string> m_DeletedVisualizers = new List<string>();

        public VisualizerManager(IVisualizerFactoryProvider fp)
        {
            m_FactoryProvider = fp ?? throw new ArgumentNullException("fp");
        }

        public void RegisterServices(IServiceContainer sc)
        {
            sc.AddService(typeof(IVisualizerManager), this);
        }

        public void Reset()
        {
            // Disposing can raise Disposed, whose handler removes the visualizer from
            // m_Visualizers, so iterating a copy avoids changing the list being enumerated. Any
            // ids that handler records are then wiped by the second Clear.
            var v = new List<IVisualizerInstance>(m_Visualizers);
            v.ForEach(x => x.Dispose());
            m_Visualizers.Clear();
            m_DeletedVisualizers.Clear();
        }


        public IEnumerable<IVisualizerInstance> Visualizers
        {
            get { return m_Visualizers; }
        }


        public IEnumerable<string> DeletedVisualizers
        {
            get
            {
                return m_DeletedVisualizers;
            }
        }

        public IVisualizerInstance GetOrCreateVisualizer(string strCreationId)
        {
            var v = m_FactoryProvider.GetVisualizerFactoryWithCreationId(strCreationId);
            // Only singleton factories reuse an instance: the first tracked instance whose
            // CreationId equals the string is returned. With Singleton false, every call creates
            // and tracks a new instance.
            if (v.Description.Singleton)
            {
                var o = m_Visualizers.FirstOrDefault(x => x.CreationId.Equals(strCreationId));
                if (o != null)
                    return o;
            }
            var r = v.Create();
            AddVisualizer(r);
            return r;
        }
        public IVisualizerInstance GetOrCreateVisualizer(string strCreationId, IContent Content)
        {
            // An existing instance with this id that already views the content is reused whatever
            // the singleton flag says.
            var r = m_Visualizers.FirstOrDefault(x => x.CreationId.Equals(strCreationId) && x.IsViewing(Content));
            if (r != null)
                return r;
            var v = m_FactoryProvider.GetVisualizerFactoryWithCreationId(strCreationId);
            // The content is passed as the only factory argument, so a GenericVisualizerFactory
            // reached this way throws ArgumentException.
            var o = v.Create(Content);
            AddVisualizer(o);
            return o;
        }

        public IVisualizerInstance CreateDefaultVisualizer(IContent Content)
        {
            IVisualizerFactory vf = m_FactoryProvider.GetDefaultVisualizerFactoryFor(Content);
            var o = vf.Create(Content);
            AddVisualizer(o);
            return o;
        }

        private void AddVisualizer(IVisualizerInstance NewVisualizer)
        {
            // Prevents a second entry and a double Disposed subscription when a factory hands back
            // an instance that is already tracked.
            if (!m_Visualizers.Contains(NewVisualizer))
            {
                m_Visualizers.Add(NewVisualizer);
                NewVisualizer.Disposed += Visualizer_Disposed;
            }
        }


        private void Visualizer_Disposed(object sender, EventArgs e)
        {
            var av = sender as IVisualizerInstance;
            // The id is recorded only if removal succeeded, so a visualizer that is no longer
            // tracked is not listed again.
            bool b = m_Visualizers.Remove(av);
            if (b)
            {
                if (!m_DeletedVisualizers.Contains(av.InstanceId))
                    m_DeletedVisualizers.Add(av.InstanceId);
            }
        }
        public void DeleteVisualizer(IVisualizerInstance Visualizer)
        {
            if (Visualizer != null)
            {
                // Unsubscribing first means the Dispose call below does not re-enter
                // Visualizer_Disposed; the id is recorded here instead. Dispose runs even for an
                // instance this manager was not tracking.
                Visualizer.Disposed -= Visualizer_Disposed;
                bool b = m_Visualizers.Remove(Visualizer);
                if (b)
                {
                    if (!m_DeletedVisualizers.Contains(Visualizer.InstanceId))
                        m_DeletedVisualizers.Add(Visualizer.InstanceId);
                }
                Visualizer.Dispose();
            }
        }
    }
}
