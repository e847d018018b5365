using System.ComponentModel.DataAnnotations;

// The app's enums, a global namespace: ClubWebApi reads them as Enums.X and the app imports `using Enums;`.
namespace Enums
{
    /// <summary>
    /// Offer categories; the values are the server's category ids. ElvaDexManager reads the Display attribute:
    /// Name is the title ("Group;Sub" gives another title in sub-category lists), GroupName "0" puts a category
    /// in the group picker and "1" in the interests picker, Description is "i" or "i,j", the sort order and the
    /// index into ImageHelper.CategoryImageResIds (i) and SubCategoryImageResIds (j, or i when absent), Prompt
    /// is the search hint ({0} = first name) and ShortName the category ids a group search adds (HomeLifestyle's
    /// replace its own id).
    /// </summary>
    public enum CategoryType
    {
        [Display(Name = "All Categories", GroupName = "0", Description = "0")]
        AllCategories = -1,
        [Display(Name = "Causes & Charities", GroupName = "0", Description = "1")]
        CausesCharities = 1,
        [Display(Name = "Cinemas", GroupName = "0", Description = "2,5", Prompt = "Fancy a film {0}?")]
        Cinemas = 2,
        [Display(Name = "Clubs", GroupName = "0", Description = "3")]
        Clubs = 3,
        [Display(Name = "Competitions", GroupName = "0", Description = "4")]
        Competitions = 4,
        [Display(Name = "Department Stores", GroupName = "0,1", Description = "5,16")]
        DepartmentStores = 5,
        [Display(Name = "Distributors", GroupName = "0", Description = "6")]
        Distributors = 6,
        [Display(Name = "Electronics & Computers", GroupName = "0", Description = "7", ShortName = "102,105,109,112")]
        ElectronicsComputers = 7,
        [Display(Name = "Fashion & Accessories", GroupName = "0", Description = "8", ShortName = "104,106,107,110,121", Prompt = "Shopping for something new {0}?")]
        FashionAccessories = 8,
        [Display(Name = "Furniture", GroupName = "0,1", Description = "9,18")]
        Furniture = 9,
        [Display(Name = "Health Care & Pharmacies", GroupName = "0", Description = "10", ShortName = "111,113,115,119")]
        HealthCare = 10,
        [Display(Name = "Home & Lifestyle", GroupName = "0", Description = "11", ShortName = "9,102,117,120,126")]
        HomeLifestyle = 11,
        [Display(Name = "Lodging & Accommodation;Lodging", GroupName = "0,1", Description = "12,23", Prompt = "Where are you staying {0}?")]
        Lodging = 12,
        [Display(Name = "Markets & Fairs", GroupName = "0,1", Description = "13,25")]
        MarketsFairs = 13,
        [Display(Name = "Recreation & Hobbies", GroupName = "0", Description = "14", ShortName = "100,101,108")]
        RecreationHobby = 14,
        [Display(Name = "Retail & Galleries", GroupName = "0", Description = "15", ShortName = "5,114")]
        RetailGalleries = 15,
        [Display(Name = "Services", GroupName = "0", Description = "16", ShortName = "103,122,124,127")]
        Services = 16,

        [Display(Name = "Art & Craft", GroupName = "1", Description = "0")]
        ArtCraft = 100,
        [Display(Name = "Toys, Games & Hobbies", GroupName = "1", Description = "1")]
        ToysGamesHobbies = 101,
        [Display(Name = "Appliances", GroupName = "1", Description = "2")]
        Appliances = 102,
        [Display(Name = "Automotive", GroupName = "1", Description = "3")]
        Automotive = 103,
        [Display(Name = "Bags", GroupName = "1", Description = "4")]
        Bags = 104,
        [Display(Name = "Photography & Video Games", GroupName = "1", Description = "5")]
        PhotographyVideoGames = 105,
        [Display(Name = "Clothing", GroupName = "1", Description = "6")]
        Clothing = 106,
        [Display(Name = "Cosmetics", GroupName = "1", Description = "7")]
        Cosmetics = 107,
        [Display(Name = "Books", GroupName = "1", Description = "8")]
        Books = 108,
        [Display(Name = "Electronics", GroupName = "1", Description = "9")]
        Electronics = 109,
        [Display(Name = "Shoes", GroupName = "1", Description = "10")]
        Shoes = 110,
        [Display(Name = "Clinics", GroupName = "1", Description = "11")]
        Clinics = 111,
        [Display(Name = "Computers", GroupName = "1", Description = "12")]
        Computers = 112,
        [Display(Name = "Drugstore", GroupName = "1", Description = "13")]
        Drugstore = 113,
        [Display(Name = "Galleries", GroupName = "1", Description = "14")]
        Galleries = 114,
        [Display(Name = "Dentist", GroupName = "1", Description = "15")]
        Dentist = 115,
        [Display(Name = "Florist", GroupName = "1", Description = "17")]
        Florist = 117,
        [Display(Name = "Glasses", GroupName = "1", Description = "19")]
        Glasses = 119,
        [Display(Name = "Homewares", GroupName = "1", Description = "20")]
        Homewares = 120,
        [Display(Name = "Jewellery", GroupName = "1", Description = "21")]
        Jewellery = 121,
        [Display(Name = "Lawyers", GroupName = "1", Description = "22")]
        Lawyers = 122,
        [Display(Name = "Appliance Services", GroupName = "1", Description = "24")]
        ApplianceServices = 124,
        [Display(Name = "Pets", GroupName = "1", Description = "26")]
        Pets = 126,
        [Display(Name = "Real Estate", GroupName = "1", Description = "27")]
        RealEstate = 127,
    }

    public enum DistanceUnit
    {
        [Display(Name = "Miles")]
        Miles = 1,
        [Display(Name = "Kilometers")]
        Kilometers = 2,
    }

    /// <summary>
    /// What an offer list shows. The home screen names the first three lists NewOffers, NearOffers and
    /// SugggestedOffers, the offers screen Latest, Near and Suggested: the same values.
    /// </summary>
    public enum OfferSearchType
    {
        Latest = 0,
        NewOffers = Latest,
        SearchText = 1,
        Near = 2,
        NearOffers = Near,
        Suggested = 3,
        SugggestedOffers = Suggested,
        Category = 4,
    }

    /// <summary>
    /// How an offer is redeemed; the values are the server's RedeemType codes. Order is the index into
    /// Constants.REDEMPTION_TEXTS and the ImageHelper redemption tables, ShortName the label of the offer's
    /// "how to use" button, Prompt the action button of the redemption screen (none hides it).
    /// </summary>
    public enum RedemptionType
    {
        [Display(Order = 0, ShortName = "Get Code", Prompt = "Copy Code & Visit Website")]
        WebDiscountCode = 1,
        [Display(Order = 1, ShortName = "Use Now")]
        Card = 2,
        [Display(Order = 2, ShortName = "Call Now")]
        TelePhone = 3,
        [Display(Order = 3, ShortName = "Call Now")]
        TelePhoneCard = 4,
        [Display(Order = 4, ShortName = "Get Code", Prompt = "Copy Code & Register")]
        WebAccountCode = 5,
        [Display(Order = 5, ShortName = "Get Code", Prompt = "Copy Code & Visit Website")]
        OnlinePhone = 6,
        [Display(Order = 6, ShortName = "Use Now", Prompt = "Copy Code & Visit Website")]
        CardOnline = 7,
        [Display(Order = 7, ShortName = "Use Now")]
        PrintVoucher = 8,
        [Display(Order = 8, ShortName = "Visit Website")]
        Online = 9,
        [Display(Order = 9, ShortName = "Use Now")]
        FreeText = 10,
        [Display(Order = 10, ShortName = "Use Now")]
        DigitalCard = 11,
    }
}
