using System.Runtime.InteropServices;

namespace DirectX.Direct3D10 {
	/// <summary>Provides a collection of <see cref="DirectX.Direct3D10.MessageCategory" /> internally used to either stop and raise execution.</summary>
	public class BreakOnCollection {
		private InfoQueue queue;

		/// <summary>Creates a collection of <see cref="DirectX.Direct3D10.MessageCategory" />.</summary>
		/// <param name="queue">Managed pointer to the message queue.</param>
		internal BreakOnCollection( InfoQueue queue ) {
			this.queue = queue;
		}
	}

	/// <summary>Describes and gives access to a <see cref="DirectX.Direct3D10.InfoQueue" />-retrieved message.</summary>
	public struct Message {
		/// <summary>
		/// Fields are set only by the constructor and exposed read-only, so a Message is a snapshot
		/// of one native message.
		/// </summary>
		private MessageCategory category;
		private MessageSeverity severity;
		private MessageId id;
		private string description;

		/// <summary>Gets the category of message.</summary>
		public MessageCategory Category {
			get {
				return this.category;
			}
		}

		/// <summary>Gets the severity of message.</summary>
		public MessageSeverity Severity {
			get {
				return this.severity;
			}
		}

		/// <summary>Gets the identifier of message.</summary>
		public MessageId Id {
			get {
				return this.id;
			}
		}

		/// <summary>Gets the description of message.</summary>
		public string Description {
			get {
				return this.description;
			}
		}

		/// <summary>Creates a <see cref="DirectX.Direct3D10.Message" />.</summary>
		/// <param name="rMessage">Unmanaged pointer to message buffer.</param>
		internal unsafe Message( D3D10_MESSAGE* rMessage ) {
			// Category, severity and id are read as 4-byte integers at offsets 0, 4 and 8, and the
			// description pointer follows at offset 12.
			category	= (MessageCategory)(*(int*)			rMessage);
			severity	= (MessageSeverity)(*(int*)			((uint)rMessage + 4));
			id			= (MessageId)(*(int*)				((uint)rMessage + 8));
			System.IntPtr	description = new System.IntPtr(*(int*)	((uint)rMessage + 12));
			// The text is copied into a managed string, so Description stays valid after the
			// native message buffer is freed. A zero pointer gives a null Description.
			this.description = Marshal.PtrToStringAnsi( description );
		}
	}

	/// <summary>Provides access to messages that are no longer stored in a Direct3D device's message queue.</summary>
	public class MessageCollection {
		private InfoQueue queue;

		/// <summary>Creates a messages collection.</summary>
		/// <param name="queue">Managed pointer to <see cref="DirectX.Direct3D10.InfoQueue" />.</param>
		internal MessageCollection( InfoQueue queue ) {
			this.queue = queue;
		}
	}

	/// <summary>Abstract class used to derive classes for managing a filter stack for a specific message queue.</summary>
	public abstract class MessageFilterStack {
		protected InfoQueue queue;

		/// <summary>Removes all <see cref="DirectX.Direct3D10.MessageFilterStack" />s.</summary>
		public abstract void Clear();

		/// <summary>Pushes an empty <see cref="DirectX.Direct3D10.MessageFilterStack" /> at the top of stack.</summary>
		public abstract void PushEmpty();

		/// <summary>Pushes a copy of <see cref="DirectX.Direct3D10.MessageFilterStack" />, and inserts content of the top stack inside the new one.</summary>
		public abstract void PushCopy();

		/// <summary>Removes the top stack.</summary>
		public abstract void Pop();

		/// <summary>Gets the message count that are stacked.</summary>
		/// <value>The message count that are stacked.</value>
		public abstract long Count {
			get;
		}

		/// <summary>Gets the allowed messages count that are stacked.</summary>
		/// <value>The allowed messages count that are stacked.</value>
		public abstract long Allowed {
			get;
		}

		/// <summary>Gets the denied messages count that are stacked.</summary>
		/// <value>The denied messages count that are stacked.</value>
		public abstract long Denied {
			get;
		}

		/// <summary>Creates a filter stack.</summary>
		/// <param name="queue">Managed pointer to the message queue.</param>
		internal MessageFilterStack( InfoQueue queue ) {
			// The internal constructor means only types in this assembly can derive filter stacks.
			this.queue = queue;
		}
	}

	/// <summary>Manages stack of filter for retrieval in a message queue.</summary>
	internal class MessageRetrievalFilterStack : MessageFilterStack {
		/// <summary>Gets the denied messages count that are stacked.</summary>
		/// <value>The denied messages count that are stacked.</value>
		public override long Denied {
			// Retrieval stacks always report zero denied messages.
			get {
				return 0;
			}
		}
	}

	/// <summary>Provides information about messages and message filters in a Direct3D device.</summary>
	public partial class InfoQueue : System.IDisposable {
		unsafe internal ID3D10InfoQueue* pInfoQueue;
		protected BreakOnCollection	 breakOn;
		protected MessageCollection	 messages;
		protected MessageFilterStack storageFilter;
		protected MessageFilterStack retrievalFilter;

		/// <summary>Gets a collection of messages class to internally break execution and log a message.</summary>
		/// <value>A collection of messages class to internally break execution and log a message.</value>
		public BreakOnCollection BreakOn {
			get {
				// The collection is created on first access and cached, so later reads return the
				// same instance. The other three properties follow the same pattern.
				if( this.breakOn == null ) {
					this.breakOn = new BreakOnCollection( this );
				}
				return this.breakOn;
			}
		}

		/// <summary>Gets a collection of messages.</summary>
		/// <value>A collection of messages.</value>
		public MessageCollection Messages {
			get {
				if( this.messages == null ) {
					this.messages = new MessageCollection( this );
				}
				return this.messages;
			}
		}

		/// <summary>Gets a stack of messages for controlling what messages are kept in a message queue.</summary>
		/// <value>A stack of messages for controlling what messages are kept in a message queue.</value>
		public MessageFilterStack StorageFilter {
			get {
				if( this.storageFilter == null ) {
					// Storage and retrieval use different concrete stack types over the same
					// queue.
					this.storageFilter = new MessageStorageFilterStack( this );
				}
				return this.storageFilter;
			}
		}

		/// <summary>Gets a stack of messages for controlling what messages are retrieved from a message queue.</summary>
		/// <value>A stack of messages for controlling what messages are retrieved from a message queue.</value>
		public MessageFilterStack RetrievalFilter {
			get {
				if( this.retrievalFilter == null ) {
					this.retrievalFilter = new MessageRetrievalFilterStack( this );
				}
				return this.retrievalFilter;
			}
		}

		unsafe internal ID3D10InfoQueue* NativeInfoQueue {
			get {
				// Returns the stored pointer as is; no reference counting happens here.
				return pInfoQueue;
			}
		}

		/// <summary>Releases unmanaged resources and performs other cleanup operations before the <see cref="DirectX.Direct3D10.InfoQueue" /> object is reclaimed by the garbage collector.</summary>
		public void Dispose() {
			// Dispose(true) runs the cleanup, then SuppressFinalize stops the finalizer from
			// repeating it for this object.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
