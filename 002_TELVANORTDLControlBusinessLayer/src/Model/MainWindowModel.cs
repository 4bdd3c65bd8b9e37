/*
 * Carries a main-window display flag for the raw data graph by forwarding it to a MainWindowData
 * entity that Create attaches.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class MainWindowModel : ObservableObject, IDisposable
	{
		public MainWindowData MainWindowData { get; internal set; } = null!;

		public bool ShowRawDataGraph
		{
			// Forwards with no null check, so it relies on Create having attached the entity.
			get => this.MainWindowData.ShowRawDataGraph;
			set => this.MainWindowData.ShowRawDataGraph = value;
		}

		private bool m_DisposedValue;

		protected MainWindowModel()
		{
		}

		public static MainWindowModel Create()
		{
			var Model = new MainWindowModel();
			Model.MainWindowData = new MainWindowData();
			return Model;
        }

		[ExcludeFromCodeCoverage]
		protected virtual void Dispose(bool disposing)
        {
            if (!m_DisposedValue)
            {
                m_DisposedValue = true;
            }
        }

		[ExcludeFromCodeCoverage]
		public void Dispose()
        {
			this.Dispose(true);
		}
    }
}
