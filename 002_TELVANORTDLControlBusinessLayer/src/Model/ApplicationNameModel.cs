/*
 * Wraps an ApplicationName entity so its versioned name can be read and set through an observable
 * model; Create builds the model and its entity together, and the name property reads and writes
 * through to that entity.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using TELVANOR.TDLControl.Entity;

namespace TELVANOR.TDLControl.BusinessLayer.Model
{
	[CLSCompliant(false)]
	public class ApplicationNameModel : ObservableObject, IDisposable
	{
		/// <summary>
		/// The internal setter lets other code in this assembly replace or clear the entity, which
		/// is why the property below checks for null.
		/// </summary>
		public ApplicationName ApplicationName { get; internal set; } = null!;

		public string ApplicationNameWithVersion
		{
			// With no entity attached, the getter gives string.Empty and the setter drops the
			// value without effect.
			get => null != ApplicationName ? ApplicationName.ApplicationNameWithVersion : string.Empty;
			set { if(null != ApplicationName) { ApplicationName.ApplicationNameWithVersion = value; } }
		}

		private bool m_DisposedValue;

		protected ApplicationNameModel()
		{
		}

		public static ApplicationNameModel Create()
		{
			var Model = new ApplicationNameModel();
			Model.ApplicationName = new ApplicationName();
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
