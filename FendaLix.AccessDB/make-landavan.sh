#!/usr/bin/env bash
# Makes a LandaVan installation folder: make-landavan.sh <dir> <courierServerUrl>
# <dir>/CFC.mdb (an SQLite file here) from CFC.sql, with one tblLandaVan row, one tblUserPref row
# whose FileStorageDir is <dir>/Store, and one tblCustomer row.
set -eu
if [ $# -ne 2 ]; then
	echo "usage: $0 <dir> <courierServerUrl>" >&2
	exit 2
fi
dir=$(realpath -m "$1")
courier=$2
issuer=1001
mkdir -p "$dir/Store"
rm -f "$dir/CFC.mdb"
sqlite3 "$dir/CFC.mdb" < "$(dirname "$0")/CFC.sql"

# tblLandaVan keeps the issuer number encrypted as Common.Crypto does with the key "System":
# Rijndael (AES-192, CBC) with key and IV from SHA-384 of the key padded to 16 characters.
hash=$(printf '%-16s' System | sha384sum | cut -c1-80)
landavan=$(printf '%s' "$issuer" | openssl enc -aes-192-cbc -K "${hash:0:48}" -iv "${hash:48:32}" | od -An -tx1 | tr -d ' \n')

sqlite3 "$dir/CFC.mdb" <<SQL
INSERT INTO tblLandaVan (LandaVan_ID, Customer_ID, CourierServer, TicketHolderScript, EmailSubject, EmailBody)
	VALUES ('$landavan', 'C$issuer', '$courier', 'd.aspx?ft=', 'A file for you', 'Download it here:');
INSERT INTO tblUserPref (LandaVan_ID, FileStorageDir, FirstName, LastName, Email, W_FirstName, W_LastName, W_LastPath)
	VALUES ('$landavan', '$dir/Store', 'Sam', 'Sender', 'sam@localhost', 'Sam', 'Sender', '');
INSERT INTO tblCustomer (Customer_ID, AccountBalance) VALUES ('C$issuer', 25.00);
SQL
echo "$dir"
