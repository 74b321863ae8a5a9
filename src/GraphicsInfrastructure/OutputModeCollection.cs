/*
 * Lists the display modes an output offers for one format, fetched once when the collection is
 * built, and enumerates them. The native list is read with two calls: the first gets the count
 * with a null buffer, the second fills a buffer of that size. Each native entry becomes a
 * ModeDescription, and the nested enumerator walks the resulting array by index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
namespace DirectX.GraphicsInfrastructure
{
	public class OutputModeCollection : IEnumerable<ModeDescription>
	{
		private ModeDescription[]			modes;

		// non-generic IEnumerable
		public virtual IEnumerator			BaseGetEnumerator()
		{
			return GetEnumerator();
		}	
		System.Collections.IEnumerator		IEnumerable.GetEnumerator()
		{
			return BaseGetEnumerator(); 
		}
		
		public virtual IEnumerator<ModeDescription>	GetEnumerator()
		{
			return new Enumerator(this);
		}
		
		internal unsafe						OutputModeCollection( Output output, Format format )
		{
			uint count = 0;
			int hr = output.DXGIOutput->GetDisplayModeList((DXGI_FORMAT)format, 0, &count, null);
			NativeMethods.CheckResult(hr);
			DXGI_MODE_DESC[] descs = new DXGI_MODE_DESC[count];
			fixed ( DXGI_MODE_DESC* pDescs = descs )
			{
				// With no modes the second call is skipped, and the collection is empty.
				if ( count != 0 )
				{
					hr = output.DXGIOutput->GetDisplayModeList((DXGI_FORMAT)format, 0, &count, pDescs);
					NativeMethods.CheckResult(hr);
				}
				// count is taken after the second call, which may lower it, so the array holds
				// only the entries written.
				modes = new ModeDescription[count];
				for ( int i = 0; i < modes.Length; i++ )
					modes[i] = new ModeDescription(pDescs + i);
			}
		}

		public int							Count
		{
			get { return modes.Length; }
		}
		
		public ModeDescription				this[int index]
		{
			get	{ return modes[index]; }
		}

		private class Enumerator : IEnumerator<ModeDescription> 
		{
			protected	OutputModeCollection		collection;
			protected   int						currentIndex;
		
			public		Enumerator( OutputModeCollection collection )
			{
				this.collection = collection;
				// Starting at -1 leaves Current invalid until MoveNext runs. With Count 2,
				// MoveNext returns true at 0 and 1 and false at 2.
				currentIndex = -1;
			}
			
			/// <summary> Resource management</summary>
			private void		InternalDispose()
			{
			}
			
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool				MoveNext()
			{
				return ++currentIndex < this.collection.Count;
			}
			
			public virtual void				Reset()
			{
				currentIndex=-1;
			}
			
			// non-Generic-IEnumerator
			object				IEnumerator.Current
			{
				get { return Current; }
			}
			
			public virtual ModeDescription		Current
			{
				// Reads the collection by index, so Current before the first MoveNext or after the
				// last throws from the array.
				get { return this.collection[currentIndex]; }
			}

			//IDisposable-Part---------------------------------------------------
			protected virtual void		Dispose( [MarshalAs( UnmanagedType.U1)] bool bDisposing )
			{
			}

			public void				Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
	}
}
