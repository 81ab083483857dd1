/*
 * Models one payment gateway configuration and keeps a process-wide dictionary of them keyed by
 * gateway id. ReloadCache reads gateways from the options repository, decrypts their private and
 * transaction keys, and stores them. The display methods return copies with those two keys masked.
 * SavePaymentInfo maps masked values sent back by the UI onto the cached keys and skips the write
 * when nothing changed. Otherwise it encrypts the keys, stores them, and drops the cache entry so
 * the next read reloads it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;

namespace FormsConfig.Infrastructure
{
    public class PaymentInfo
    {
        /// <summary>
        /// Holds decrypted configurations in memory. A removed entry is filled again by ReloadCache
        /// the next time it is requested.
        /// </summary>
        private static IDictionary<int /* payment gateway ID */, PaymentInfo> _CachedDictionary = null;
        /// <summary>
        /// Guards dictionary creation, and also makes ReloadCache and SavePaymentInfo run one at a
        /// time.
        /// </summary>
        private static readonly object _lockObj = new object();
        public int Id { get; set; }
        public string Name { get; set; }
        public PaymentGateway PaymentGatewayType { get; set; }
        public short IsSandbox { get; set; }
        public string MerchantId { get; set; }
        public string PrivateKey { get; set; }
        public string PublicKey { get; set; }
        public string APILoginKey { get; set; }
        public string TransactionKey { get; set; }
        public PaymentCurrency Currency { get; set; }
        public short OptCardCode { get; set; }
        public short OptZipCode { get; set; }
        public short OptFullName { get; set; }
        public short OptBillingCompany { get; set; }
        public short OptBillingAddress { get; set; }
        public short OptBillingCity { get; set; }
        public short OptBillingState { get; set; }
        public short OptBillingCountry { get; set; }
        public short OptBillingPhone { get; set; }
        public short OptBillingFax { get; set; }
        public short OptBillingEmail { get; set; }
        public short OptBillingCustomerId { get; set; }


        /// <summary>
        /// Creates the dictionary once with double-checked locking. Because it is a
        /// ConcurrentDictionary, each single read, write or Remove is thread-safe on its own.
        /// Sequences like TryGetValue followed by Remove rely on _lockObj only where a caller takes
        /// it.
        /// </summary>
        public static IDictionary<int, PaymentInfo> Current
        {
            get
            {

                if (_CachedDictionary == null)
                {
                    lock (_lockObj) // it does not help because web farm.
                    {
                        if (_CachedDictionary == null)
                        {
                            _CachedDictionary = new ConcurrentDictionary<int, PaymentInfo>();
                        }
                    }
                    
                }
                return _CachedDictionary;
            }
        }

        public PaymentInfo()
        { }

        /// <summary>
        /// Null merchant id, key and login strings become empty strings, so comparisons and masking
        /// see "" rather than null. Name is stored as given. Id defaults to -1, which ReloadCache
        /// treats as a request for every gateway.
        /// </summary>
        public PaymentInfo(string name, PaymentGateway paymentGatewayType, string merchantId, string privateKey, string publickey, PaymentCurrency currency, short isSandbox, string apiLoginKey, string transactionKey, short optCardCode, short optZipCode, short optFullName, short optBillingCompany, short optBillingAddress, short optBillingCity, short optBillingState, short optBillingCountry, short optBillingPhone, short optBillingFax, short optBillingEmail, short optBillingCustomerId, int id = -1)
        {
            Id = id;
            Name = name;
            PaymentGatewayType = paymentGatewayType;
            MerchantId = (merchantId == null) ? string.Empty : merchantId;
            PrivateKey = (privateKey == null) ? string.Empty : privateKey;
            PublicKey = (publickey == null) ? string.Empty : publickey;
            APILoginKey = (apiLoginKey == null) ? string.Empty : apiLoginKey;
            TransactionKey = (transactionKey == null) ? string.Empty : transactionKey;
            OptCardCode = optCardCode;
            OptZipCode = optZipCode;
            OptFullName = optFullName;
            OptBillingCompany = optBillingCompany;
            OptBillingAddress = optBillingAddress;
            OptBillingCity = optBillingCity;
            OptBillingState = optBillingState;
            OptBillingCountry = optBillingCountry;
            OptBillingPhone = optBillingPhone;
            OptBillingFax = optBillingFax;
            OptBillingEmail = optBillingEmail;
            OptBillingCustomerId = optBillingCustomerId;
            Currency = currency;
            IsSandbox = isSandbox;
        }

        public PaymentInfo(PaymentInfo other)
            : this(other.Name, other.PaymentGatewayType, other.MerchantId, other.PrivateKey, other.PublicKey, other.Currency, other.IsSandbox, other.APILoginKey, other.TransactionKey, other.OptCardCode, other.OptZipCode, other.OptFullName, other.OptBillingCompany, other.OptBillingAddress, other.OptBillingCity, other.OptBillingState, other.OptBillingCountry, other.OptBillingPhone, other.OptBillingFax, other.OptBillingEmail, other.OptBillingCustomerId, other.Id)
        { }

        public static void ReloadCache(int id)
        {
            // The encryption key is initialised before any row is read, because ConvertEFToDC
            // decrypts the stored keys. The return inside the using block means the
            // BackendLogicFail exception at the end is reached only when there is no connection
            // string.
            lock (_lockObj)
            { 
                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    PasswordUpgradeHelper upgradeHelper = new PasswordUpgradeHelper(entityConnStr);
                    LFEncryptionProvider.InitEncryptionKey(upgradeHelper.CheckEncryptionKey());
                    using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                    using (IOptionRepository _OptionRepository = new OptionRepository(context))
                    {
                        
                        // An id of -1 loads every gateway and overwrites each cache entry by its
                        // id. Entries for ids that the database no longer returns stay in the
                        // dictionary.
                        if (id == -1)
                        {
                            var pgList = _OptionRepository.GetPaymentGateways(null);
                            foreach (var pg in pgList)
                            {
                                var pgInfo = new PaymentInfo();
                                ConvertEFToDC(pg, pgInfo);
                                Current[pgInfo.Id] = pgInfo; // overwrite
                            }
                        }
                        else
                        {
                            // Any other id loads that single gateway and stores it under the
                            // requested id.
                            var pgInfo = new PaymentInfo();
                            var pg = _OptionRepository.GetPaymentGateway(id);
                            ConvertEFToDC(pg, pgInfo); // overwrite
                            Current[id] = pgInfo;
                        }
                        return;
                    }
                }

                // default exception:
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BackendLogicFail);
            }
        }

        /// <returns>
        /// Returns true if there is another payment gateway with the same name
        /// </returns>
        private bool IsNameDuplicated(int pgId, string name, IOptionRepository _OptionRepository)
        {
            // Names are compared after ToLower, and the gateway whose id equals pgId is skipped.
            // For example, with an existing gateway 3 named "Main": saving gateway 3 as "MAIN" is
            // not a duplicate, but a new gateway with id -1 named "main" is. A null name throws on
            // ToLower.
            var pgList = _OptionRepository.GetPaymentGateways(null);
            foreach (var pg in pgList)
            {
                // Check to see if the name for the payment gateway being added or edited matches 
                // (case insensitive) the name of an existing payment gateway.
                if (pgId != pg.id && pg.name.ToLower().Equals(name.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        public void SavePaymentInfo()
        {
            lock (_lockObj)
            {            
                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                    using (IOptionRepository _OptionRepository = new OptionRepository(context))
                    {
                        // The name check runs before any cache or key handling, so a clash stops
                        // the save before anything is written.
                        if (IsNameDuplicated(Id, Name, _OptionRepository))
                        { 
                            throw CymeTixExceptionFactory.Current.NewException((FormsErrorCode)9413);
                        }
                        PaymentInfo cachedInfo;
                        // On a cache miss this id is loaded from the database first, so the key
                        // comparison below has the decrypted stored values. ReloadCache takes
                        // _lockObj again, which works because Monitor locks are re-entrant.
                        if (!Current.TryGetValue(Id, out cachedInfo))
                        {
                            ReloadCache(Id);
                            cachedInfo = Current[Id];
                        }

                        // If the key values have not changed, set these equal to the cached value 
                        // so that we don't end up saving masked values to the database.
                        string cachedPrivateKeyMask = DummyStringMaker(cachedInfo.PrivateKey);
                        // Both masks are built the same way as for display, so a value the UI
                        // returns unchanged can be recognised. For example, a cached private key
                        // "abcdef123" (9 characters) masks to "*****f123", and receiving exactly
                        // that puts "abcdef123" back. The transaction key mask is kept in
                        // cachedAPILoginKeyMask.
                        string cachedAPILoginKeyMask = DummyStringMaker(cachedInfo.TransactionKey);

                        // The following code was added to prevent masking changed keys that are shorter than 4 characters.
                        // If original cached keys are shorter than 4 characters, masking will prevent the modified cached key
                        // from being saved.
                        if ((PrivateKey == "****" && (string.IsNullOrEmpty(cachedInfo.PrivateKey) || cachedInfo.PrivateKey.Length <= 4)) ||
                            (PrivateKey == cachedPrivateKeyMask && cachedInfo.PrivateKey.Length > 4))
                        {
                            // For example, a cached key "ab12" is shown as "****", and receiving
                            // "****" back restores "ab12". If the cached key is empty or null,
                            // "****" is replaced by that empty value. Any other input is kept as a
                            // new key.
                            PrivateKey = cachedInfo.PrivateKey;
                        }
                        if ((TransactionKey == "****" && (string.IsNullOrEmpty(cachedInfo.TransactionKey) || cachedInfo.TransactionKey.Length <= 4)) ||
                             (TransactionKey == cachedAPILoginKeyMask && cachedInfo.TransactionKey.Length > 4))
                        {
                            // Same rule for the transaction key. Receiving its four-stars mask or
                            // its longer mask restores the cached value.
                            TransactionKey = cachedInfo.TransactionKey;
                        }

                        // If the configuration is the same as what is currently stored in the cache,
                        // then no need to save the payment gateway.
                        if (SameWithCachedInfo(cachedInfo))
                        {
                            // no need to save
                            return;
                        }

                        //////////////////////////////////////////////////////////////
                        // Now it's sure the configuration has changed, save changes
                        //////////////////////////////////////////////////////////////

                        // encrypt before saving the value into database
                        string encryptedPrivateKey = LFEncryptionProvider.Encrypt(PrivateKey);
                        // Keys are encrypted only for the write. This instance and the cache keep
                        // plaintext values.
                        string encryptedTransactionKey = LFEncryptionProvider.Encrypt(TransactionKey);
                        // After the commit the cache entry is removed rather than updated, so the
                        // next display or save reloads the stored values from the database.
                        _OptionRepository.SetPaymentGateway(Id, Name, MerchantId, encryptedPrivateKey, PublicKey,
                            APILoginKey, encryptedTransactionKey, Currency, IsSandbox, OptCardCode, OptZipCode,
                            OptFullName, OptBillingCompany, OptBillingAddress, OptBillingCity, OptBillingState,
                            OptBillingCountry, OptBillingPhone, OptBillingFax, OptBillingEmail, OptBillingCustomerId);
                        //commit
                        context.Commit(0);

                        // cache is to be invalidated (and repopulated)
                        Current.Remove(Id);
                        return;
                    }
                }
                // default exception:
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BackendLogicFail);
            }
        }

        public int CreatePaymentInfo()
        {
            // Does not take _lockObj and does not touch the cache, so a new gateway enters the
            // dictionary only through a later ReloadCache. Keys are encrypted before the context
            // opens. This method does not initialise the encryption key itself.
            string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(entityConnStr))
            {
                string encryptedPrivateKey = LFEncryptionProvider.Encrypt(PrivateKey);
                string encryptedTransactionKey = LFEncryptionProvider.Encrypt(TransactionKey);
                using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                using(IOptionRepository _OptionRepository = new OptionRepository(context))
                {
                    // The duplicate check uses this instance's Id. A new instance built through
                    // the full constructor carries -1, which matches no stored gateway.
                    if (IsNameDuplicated(Id, Name, _OptionRepository))
                    {
                        throw CymeTixExceptionFactory.Current.NewException((FormsErrorCode)9413);
                    }
                    //save
                    payment_gateway pg = new payment_gateway();
                    _OptionRepository.CreatePaymentGateway(pg, Name, PaymentGatewayType, MerchantId, encryptedPrivateKey, PublicKey,
                        APILoginKey, encryptedTransactionKey, Currency, IsSandbox, OptCardCode, OptZipCode, OptFullName,
                        OptBillingCompany, OptBillingAddress, OptBillingCity, OptBillingState, OptBillingCountry, OptBillingPhone,
                        OptBillingFax, OptBillingEmail, OptBillingCustomerId);
                    //commit
                    context.Commit(0);
                    // Returns the id that pg holds after the commit.
                    return pg.id; // return the payment ID for later UI refreshment
                }
            }
            else
            {
                // default exception:
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BackendLogicFail);
            }
        }

        public void DeletePaymentInfo(int id)
        {
            // Remove the payment info out of the cache
            PaymentInfo paymentInfo;
            // The cache entry is dropped before the database delete. It is dropped even when there
            // is no connection string and the method then throws.
            if (Current.TryGetValue(id, out paymentInfo))
            {
                Current.Remove(id);
            }
            string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(entityConnStr))
            {
                // Delete the payment information from the database
                using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                using(IOptionRepository _OptionRepository = new OptionRepository(context))
                {
                    _OptionRepository.DeletePaymentGateway(id);
                    //commit
                    context.Commit(0);
                    return;
                }
            }
            else
            {
                // default exception:
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BackendLogicFail);
            }
        }

        private bool SameWithCachedInfo(PaymentInfo cachedPaymentInfo)
        {
            PaymentInfoComparer comparer = new PaymentInfoComparer();
            // Compares every configuration field except Id.
            return comparer.Equals(this, cachedPaymentInfo);
        }

        #region helper method and classes

        private class PaymentInfoComparer : IEqualityComparer<PaymentInfo>
        {
            /// <summary>
            /// x and y must both be non-null; the first property access throws otherwise. Name is
            /// compared exactly, unlike the case-insensitive duplicate check.
            /// </summary>
            public bool Equals(PaymentInfo x, PaymentInfo y)
            {
                return string.Equals(x.Name, y.Name) &&
                        x.PaymentGatewayType == y.PaymentGatewayType &&
                        x.Currency == y.Currency &&
                        string.Equals(x.MerchantId, y.MerchantId) &&
                        string.Equals(x.PrivateKey, y.PrivateKey) &&
                        string.Equals(x.PublicKey, y.PublicKey) &&
                        string.Equals(x.APILoginKey, y.APILoginKey) &&
                        string.Equals(x.TransactionKey, y.TransactionKey) &&
                        x.IsSandbox == y.IsSandbox &&
                        x.OptCardCode == y.OptCardCode &&
                        x.OptZipCode == y.OptZipCode &&
                        x.OptFullName == y.OptFullName &&
                        x.OptBillingCompany == y.OptBillingCompany &&
                        x.OptBillingAddress == y.OptBillingAddress &&
                        x.OptBillingCity == y.OptBillingCity &&
                        x.OptBillingState == y.OptBillingState &&
                        x.OptBillingCountry == y.OptBillingCountry &&
                        x.OptBillingPhone == y.OptBillingPhone &&
                        x.OptBillingFax == y.OptBillingFax &&
                        x.OptBillingEmail == y.OptBillingEmail &&
                        x.OptBillingCustomerId == y.OptBillingCustomerId;
            }

            public int GetHashCode(PaymentInfo obj)
            {
                if (obj == null)
                {
                    return 0;
                }
                // Name is not mixed into the hash, which still keeps equal objects on equal
                // hashes. Null and empty strings hash to 0, and all parts are combined with XOR.
                var gatewayTypehash = obj.PaymentGatewayType.GetHashCode();
                var currencyHash = obj.Currency.GetHashCode();
                var merchantIdHash = string.IsNullOrEmpty(obj.MerchantId) ? 0 : obj.MerchantId.GetHashCode();
                var privateKeyHash = string.IsNullOrEmpty(obj.PrivateKey) ? 0 : obj.PrivateKey.GetHashCode();
                var publicKeyHash = string.IsNullOrEmpty(obj.PublicKey) ? 0 : obj.PublicKey.GetHashCode();
                var apiLoginKeyHash = string.IsNullOrEmpty(obj.APILoginKey) ? 0 : obj.APILoginKey.GetHashCode();
                var transactionKeyHash = string.IsNullOrEmpty(obj.TransactionKey) ? 0 : obj.TransactionKey.GetHashCode();
                var isSandboxHash = obj.IsSandbox.GetHashCode();
                return gatewayTypehash ^ currencyHash ^ merchantIdHash ^ privateKeyHash ^ publicKeyHash ^ isSandboxHash ^ apiLoginKeyHash ^ transactionKeyHash ^ obj.OptCardCode.GetHashCode() ^ obj.OptZipCode.GetHashCode() ^ obj.OptFullName.GetHashCode() ^ obj.OptBillingCompany.GetHashCode() ^ obj.OptBillingAddress.GetHashCode() ^ obj.OptBillingCity.GetHashCode() ^ obj.OptBillingState.GetHashCode() ^ obj.OptBillingCountry.GetHashCode() ^ obj.OptBillingPhone.GetHashCode() ^ obj.OptBillingFax.GetHashCode() ^ obj.OptBillingEmail.GetHashCode() ^ obj.OptBillingCustomerId.GetHashCode();
            }
        }

        /// <summary>
        /// Get the info that can be displayed in web UI 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PaymentInfo GetDisplayInfo(int id)
        {
            PaymentInfo info;
            // A cache hit returns a copy with the cached Id and masked keys. The cached entry
            // itself is never handed out, so callers cannot alter it.
            if (Current.TryGetValue(id, out info))
            {
                PaymentInfo displayInfo = new PaymentInfo(info);
                displayInfo.PrivateKey = DummyStringMaker(info.PrivateKey);
                displayInfo.TransactionKey = DummyStringMaker(info.TransactionKey);
                return displayInfo;
            }
            // A miss loads this gateway and returns a masked copy whose Id is -1. ReloadCache
            // throws BackendLogicFail when there is no connection string.
            ReloadCache(id);
            PaymentInfo cachedInfo = Current[id];
            return new PaymentInfo(cachedInfo.Name, cachedInfo.PaymentGatewayType, cachedInfo.MerchantId,
                                    DummyStringMaker(cachedInfo.PrivateKey), cachedInfo.PublicKey, cachedInfo.Currency,
                                    cachedInfo.IsSandbox, cachedInfo.APILoginKey, DummyStringMaker(cachedInfo.TransactionKey),
                                    cachedInfo.OptCardCode, cachedInfo.OptZipCode, cachedInfo.OptFullName,
                                    cachedInfo.OptBillingCompany,  cachedInfo.OptBillingAddress, cachedInfo.OptBillingCity,
                                    cachedInfo.OptBillingState, cachedInfo.OptBillingCountry, cachedInfo.OptBillingPhone,
                                    cachedInfo.OptBillingFax, cachedInfo.OptBillingEmail, cachedInfo.OptBillingCustomerId, -1);

        }

        /// <summary>
        /// Get infos of all payment gateways for display in web UI
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PaymentInfo> GetAllDisplayInfos()
        {
            // Reads every gateway straight from the database. It neither reads nor fills the
            // cache, and masks both keys of each entry.
            string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
            if (!string.IsNullOrEmpty(entityConnStr))
            {
                List<PaymentInfo> paymentInfos = new List<PaymentInfo>();

                PasswordUpgradeHelper upgradeHelper = new PasswordUpgradeHelper(entityConnStr);
                // The key must be initialised before ConvertEFToDC decrypts the rows.
                LFEncryptionProvider.InitEncryptionKey(upgradeHelper.CheckEncryptionKey());
                using (FormsConfigContext context = new FormsConfigContext(entityConnStr))
                using (IOptionRepository _OptionRepository = new OptionRepository(context))
                {
                    var pgList = _OptionRepository.GetPaymentGateways(null);
                    foreach (var pg in pgList)
                    {
                        PaymentInfo pgInfo = new PaymentInfo();
                        PaymentInfo.ConvertEFToDC(pg, pgInfo);
                        pgInfo.PrivateKey = DummyStringMaker(pgInfo.PrivateKey);
                        pgInfo.TransactionKey = DummyStringMaker(pgInfo.TransactionKey);
                        paymentInfos.Add(pgInfo);
                    }
                    return paymentInfos;
                }
            }
            // default exception:
            throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BackendLogicFail);
        }

        private static void ConvertEFToDC(payment_gateway ef, PaymentInfo dc)
        {
            // decrypt the stored payment gateway keys
            string decryptedPrivateKey = LFEncryptionProvider.Decrypt(ef.private_key);
            // Decryption runs before any field is copied, so a failure there leaves dc untouched.
            string decryptedTransactionKey = LFEncryptionProvider.Decrypt(ef.transaction_key);

            dc.Id = ef.id;
            dc.Name = ef.name;
            dc.PaymentGatewayType = ef.gateway_type;
            dc.MerchantId = ef.merchant_id;
            dc.PrivateKey = decryptedPrivateKey;
            dc.PublicKey = ef.public_key;
            dc.APILoginKey = ef.api_login_key;
            dc.TransactionKey = decryptedTransactionKey;
            // Null option columns become 0.
            dc.OptCardCode = ef.opt_card_code ?? 0;
            dc.OptZipCode = ef.opt_zip_code ?? 0;
            dc.OptFullName = ef.opt_full_name ?? 0;
            dc.OptBillingCompany = ef.opt_b_company ?? 0;
            dc.OptBillingAddress = ef.opt_b_address ?? 0;
            dc.OptBillingCity = ef.opt_b_city ?? 0;
            dc.OptBillingState = ef.opt_b_state ?? 0;
            dc.OptBillingCountry = ef.opt_b_country ?? 0;
            dc.OptBillingPhone = ef.opt_b_phone ?? 0;
            dc.OptBillingFax = ef.opt_b_fax ?? 0;
            dc.OptBillingEmail = ef.opt_b_email ?? 0;
            dc.OptBillingCustomerId = ef.opt_b_customer_id ?? 0;
            // currency is a nullable column, and Value throws InvalidOperationException when it is
            // null.
            dc.Currency = ef.currency.Value;
            dc.IsSandbox = ef.is_sandbox;
        }
        
        /// <summary>
        /// Make a dummy string to enhance web UI look. For screen security purposes, the value will always show masked.
        /// </summary>
        /// <param name="info"></param>
        /// <returns>
        /// Masked value if there's a value stored, otherwise empty string.
        /// </returns>
        private string DummyStringMaker(string info)
        {
            // Null and empty strings both give "", so an unset key shows as blank rather than
            // masked.
            if (string.IsNullOrEmpty(info))
            {
                // means that no value is configured currently
                return string.Empty;
            }
            // For example, "abc" and "ab12" both give "****", so short keys do not reveal their
            // length.
            if (info.Length <= 4)
            {
                // because client is uncertain for key lengths, this patch is designed for payment keys shorter than 4 characters.
                // After the patch, phrases shorter or equal to 4 character will always be masked.
                return "****";
            }
            // Keeps only the last four characters visible. For example, "1234567890" has length
            // 10, so 6 stars are followed by "7890", giving "******7890".
            int length = info.Length - 4;
            return new String('*', length) + info.Substring(length);
        }
        #endregion
    }
}
