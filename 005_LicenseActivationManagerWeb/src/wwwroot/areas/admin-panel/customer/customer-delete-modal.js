// Modal form of CustomerController.Delete.
$(function () {
    LAM.modalForm('#customer-delete-modal', {
        load: '/AdminPanel/Customer/Delete',
        submit: '/AdminPanel/Customer/Delete',
        table: CUSTOMER_TABLE
    });
});
