# Makes the test workbooks (run with Debian's python3, which has python3-openpyxl and python3-xlwt).
import openpyxl, xlwt

heading = ["Name", "Mobile", "City", "Occup", "Email"]
contacts = [["Asha", 9123456789, "Pune", "Teacher", "asha@example.com"],
            ["Ravi", 9234567890, "Nagpur", "Clerk", "ravi@example.com"],
            ["Meena", 9345678901, "Nashik", "Nurse", "meena@example.com"]]

book = openpyxl.Workbook()
sheet = book.active
sheet.title = "Contacts"
for row in [heading] + contacts:
    sheet.append(row)
big = book.create_sheet("Big")
big.append(["Name", "Mobile"])
for i in range(501):
    big.append(["Person %d" % i, 9000000000 + i])
partial = book.create_sheet("Partial")
partial.append(heading[:2])
for name, mobile in [("Asha", 9123456789), ("Ravi", None), ("Meena", 9345678901)]:
    partial.append([name, mobile])
book.save("contacts.xlsx")

book = xlwt.Workbook()
sheet = book.add_sheet("Contacts")
for r, row in enumerate([heading] + contacts):
    for c, value in enumerate(row):
        sheet.write(r, c, value)
book.save("contacts.xls")
