/*
 * Keeps numbers in memory only as doubly encrypted bytes. Each value owns a Chain node in a shared
 * ring headed by _chains. A write encrypts with the node's own DES provider and then with the
 * head's, and a read undoes both in reverse. The first construction runs EncryptAll, which
 * installs a fresh head with a new key and starts a background thread that checks each second that
 * the head key is unchanged. SecInt, SecLong and SecFloat convert through BitConverter bytes.
 */
using UnityEngine;
using System;
using System.Text;
using System.Threading;
using System.Security;
using System.Security.Cryptography;

public class SecValue {
	protected SecValue() {
		if(_validator == null) {
			EncryptAll();
		}
		_chain = _chains.Add(new DESCryptoServiceProvider());
	}
	public static Chain _chains = new Chain(null);
	private static readonly object _ringLock = new object();
	~SecValue() {
		_chain.Remove();
	}
	public override string ToString() {
		return _chain.ToString();
	}
	public static void EncryptAll() {
		// Returns at once unless the ring holds only the head, so the key is replaced only before
		// any value node exists.
		if(_chains._next != _chains) return;
		if(_validator != null) {
			_validator.Abort();
			_validator.Join();
		}
		DESCryptoServiceProvider providerNext = new DESCryptoServiceProvider();
		Chain chainNext = _chains.Add(providerNext);
		for(Chain chain=_chains._next; chain!=chainNext; chain=chain._next) {
			chain._data = chainNext.Encrypt(_chains.Decrypt(chain._data));
		}
		_chains.Remove();
		// From here on, every value's outer layer uses the new head's key.
		_chains = chainNext;
		_chains._data = chainNext.Encrypt(providerNext.Key);
		_validator = new Thread(Validator.Loop);
		_validator.IsBackground = true;
		_validator.Start(BitConverter.ToInt64(providerNext.Key, 0));
	}
	public class Chain {
		public Chain(DESCryptoServiceProvider provider) {
			_provider = provider;
			_previous = this;
			_next = this;
		}
		public bool Contains(Chain chain) {
			lock(_ringLock) {
				if(chain == this) return true;
				for(Chain i=_next; i!=this; i=i._next) {
					if(chain == i) return true;
				}
				return false;
			}
		}
		public Chain Add(DESCryptoServiceProvider provider) {
			lock(_ringLock) {
				// Inserts the new node just before this one, which is the ring's tail when called
				// on the head; e.g. ring H→A→H plus B becomes H→A→B→H.
				Chain chainNext = _previous;
				_previous = new Chain(provider);
				_previous._previous = chainNext;
				_previous._next = this;
				chainNext._next = _previous;
				return _previous;
			}
		}
		/// <summary>
		/// Called from the finalizer, so a value's node leaves the ring when the value is
		/// collected; the node's own links are left as they were.
		/// </summary>
		public void Remove() {
			lock(_ringLock) {
				_previous._next = _next;
				_next._previous = _previous;
			}
		}
		public byte[] data {
			get {
				// A node no longer linked into the ring throws rather than decrypting.
				if(!_chains.Contains(this)) throw new CryptographicUnexpectedOperationException();
				return Decrypt(_chains.Decrypt(_data));
			}
			set {
				_data = _chains.Encrypt(Encrypt(value));
			}
		}
		public byte[] Encrypt(byte[] data) {
			return _provider.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
		}
		public byte[] Decrypt(byte[] data) {
			return _provider.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
		}
		public override string ToString() {
			return BitConverter.ToString(_data);
		}
		public DESCryptoServiceProvider _provider;
		public Chain _previous;
		public Chain _next;
		public byte[] _data;
	}
	private static Thread _validator = null;
	private class Validator {
		public static void Loop(object key) {
			try {
				_key = BitConverter.GetBytes((Int64)key);
				while(true) {
					Thread.Sleep(1000);
					// Compares the head key byte by byte with the eight bytes given at start. A
					// mismatch throws, and the catch below then keeps setting
					// Caramel.instance.OnUpdate to a delegate that rethrows it.
					for(int i=0; i<8; ++i) {
						if(_chains._provider.Key[i] != _key[i]) throw new CryptographicUnexpectedOperationException();
					}
				}
			}
			catch(ThreadAbortException) {
				Thread.ResetAbort();
			}
			catch(Exception e) {
				while(true) {
					Caramel.instance.OnUpdate = () => { throw e; };
				}
			}
		}
		[ThreadStatic]
		private static byte[] _key = null;
	}
	protected Chain _chain;
}

public class SecInt : SecValue {
	public SecInt(int value) {
		_chain.data = BitConverter.GetBytes(value);
	}
	public static implicit operator SecInt(int value) {
		return new SecInt(value);
	}
	// The item masters' uint values (NetUser.UpdateSpec) are cast straight to SecInt; taking long
	// here leaves int's own implicit conversion the better one for the smaller types.
	public static explicit operator SecInt(long value) {
		return new SecInt((int)value);
	}
	public static implicit operator int(SecInt secInt) {
		return BitConverter.ToInt32(secInt._chain.data, 0);
	}
}

public class SecLong : SecValue {
	public SecLong(long value) {
		_chain.data = BitConverter.GetBytes(value);
	}
	public static implicit operator SecLong(long value) {
		return new SecLong(value);
	}
	public static implicit operator long(SecLong secLong) {
		return BitConverter.ToInt64(secLong._chain.data, 0);
	}
}

public class SecFloat : SecValue {
	public SecFloat(float value) {
		_chain.data = BitConverter.GetBytes(value);
	}
	public static implicit operator SecFloat(float value) {
		return new SecFloat(value);
	}
	public static implicit operator float(SecFloat secFloat) {
		return BitConverter.ToSingle(secFloat._chain.data, 0);
	}
}
