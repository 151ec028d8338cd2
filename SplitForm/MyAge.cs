using System;

namespace SplitForm
{
    // The client's age: entered directly, or worked out (age last birthday) from a date of birth.
    public class MyAge
    {
        public DateTime DOB = DateTime.Today;
        public int AgeLast;

        public bool Changed(DateTime dob)
        {
            int age = DateTime.Today.Year - dob.Year;
            // A birthday not yet reached this year takes one off the year difference.
            if (dob.Date > DateTime.Today.AddYears(-age))
            {
                age--;
            }
            // The age can change under an unchanged date as days pass, so both are compared.
            bool changed = dob.Date != DOB || age != AgeLast;
            DOB = dob.Date;
            AgeLast = age;
            return changed;
        }

        public bool Changed(int age)
        {
            bool changed = age != AgeLast;
            AgeLast = age;
            return changed;
        }
    }
}
