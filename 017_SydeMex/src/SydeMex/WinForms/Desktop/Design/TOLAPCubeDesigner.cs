/*
 * Provides Windows Forms designer behaviour for a TOLAPCube component: a smart tag action list,
 * two context menu verbs and a default action on double-click. Initialize keeps a typed reference
 * to the cube, which the verbs and the default action use to open the cube's editor or wizard.
 * After either dialog, RefreshSmartPanel redraws the smart tag and tells the designer the
 * component changed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace SydeMex.WinForms.Desktop.Design
{
    internal class TOLAPCubeDesigner : ComponentDesigner
    {
        TOLAPCube FCube = null;        
        /// <summary>
        /// Built on the first read of ActionLists and reused afterwards; Dispose drops it.
        /// </summary>
        DesignerActionListCollection FActionListCollection = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void Initialize(IComponent component)
        {
            FCube = (TOLAPCube)component;
            base.Initialize(component);
        }

        public override DesignerActionListCollection ActionLists
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                if (FActionListCollection == null)
                {
                    FActionListCollection = new DesignerActionListCollection();
                    // The action list receives Component, the same object that Initialize cast to
                    // TOLAPCube.
                    FActionListCollection.Add(new TOLAPCubeActionList(Component));
                }
                return FActionListCollection;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void Dispose(bool disposing)
        {
            FCube = null;
            FActionListCollection = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs when the component is double-clicked in the designer; does nothing while FCube is
        /// null, that is before Initialize or after Dispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void DoDefaultAction()
        {
            if (FCube != null)
            {
                FCube.ShowWizard();
                RefreshSmartPanel(Component);
            }
        }

        public override DesignerVerbCollection Verbs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
            {
                // A new collection with fresh verbs is built on every read; the wizard verb does
                // the same as DoDefaultAction.
                var verbs = new DesignerVerbCollection();

                DesignerVerb v = new DesignerVerb("Cube Editor...", EditCube_Click);
                verbs.Add(v);

                v = new DesignerVerb("Cube Wizard...", RunWizard_Click);
                verbs.Add(v);

                return verbs;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]void EditCube_Click(object sender, EventArgs e)
        {
            if (FCube != null)
            {
                FCube.ShowEditor();
                RefreshSmartPanel(Component);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]void RunWizard_Click(object sender, EventArgs e)
        {
            if (FCube != null)
            {
                FCube.ShowWizard();
                RefreshSmartPanel(Component);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void RefreshSmartPanel(IComponent component)
        {
            if (component == null || component.Site == null)
                return;

            // Refresh rebuilds the smart tag panel so it shows the cube's state after the dialog;
            // either service may be absent and is then skipped.
            var duas = component.Site.GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            if (duas != null)
                duas.Refresh(component);
            var cs = component.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            // Raising ComponentChanged with no member and no values reports a change to the
            // component as a whole, so the designer treats the document as modified.
            if (cs != null)
                cs.OnComponentChanged(component, null, null, null);
        }

    }
}
