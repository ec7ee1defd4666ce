/*
 * Keeps one running instance: the first launch creates and runs the WPF App, and later launches
 * forward their command line to it.
 */
using System;

using Microsoft.VisualBasic.ApplicationServices;

namespace TalraVex
{
    class SingleInstanceManager : WindowsFormsApplicationBase
    {
        App _application;

        public SingleInstanceManager()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            _application = new App();
            _application.TalraVexInitializeComponent();
            _application.Run();
            // App.Run blocks until the WPF app exits, and returning false then stops the base
            // class from running its own message loop.
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            try
            {
                base.OnStartupNextInstance(eventArgs);
                _application.Activate(eventArgs.CommandLine);
            }
            catch (NullReferenceException)
            {
            }
        }
    }
}
